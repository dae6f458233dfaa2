/*
 * Builds the task menu screen. The view model is created before base.OnCreate, the layout is wired
 * and the button texts are set. Four text fields follow the view model one way, and each tap runs
 * the matching command. The navigation parameter is read last, once every binding and handler is
 * in place. _started lets OnResume skip the first resume after creation and run LoadCommand on
 * every later one.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Activities.UserTasks
{
    /// <summary>
    /// A task (AppPage.EditTaskMenu): a tap on its title, description, list or position edits
    /// it; its members (view, add, remove) and delete. It loads again on each return.
    /// </summary>
    [Activity(Label = "Task", ScreenOrientation = ScreenOrientation.Portrait)]
    public class UserTaskEditMenuActivity : AppCompatActivityBase<UserTaskEditMenuViewModel>
    {
        public TextView task_title { get; set; }
        public TextView task_description { get; set; }
        public TextView task_list { get; set; }
        public TextView task_position { get; set; }
        public Button task_view_members { get; set; }
        public Button task_add_members { get; set; }
        public Button task_remove_members { get; set; }
        public Button task_delete { get; set; }

        /// <summary>
        /// False until the first OnResume completes; from then on each resume reloads.
        /// </summary>
        private bool _started;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = new UserTaskEditMenuViewModel();
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_task_edit_menu);

            task_view_members.Text = AppResources.ViewTaskMembers;
            task_add_members.Text = AppResources.AddTaskMembers;
            task_remove_members.Text = AppResources.RemoveTaskMembers;
            task_delete.Text = AppResources.DeleteTask;
            this.OneWayBind(ViewModel, vm => vm.Title, v => v.task_title.Text);
            this.OneWayBind(ViewModel, vm => vm.Description, v => v.task_description.Text);
            this.OneWayBind(ViewModel, vm => vm.ChangeTaskListButtonString, v => v.task_list.Text);
            this.OneWayBind(ViewModel, vm => vm.TaskPositionInListString, v => v.task_position.Text);
            // None of these commands takes an argument, so they act on the task the view model
            // already holds.
            task_title.Click += (s, e) => ViewModel.EditTaskTitleCommand.ExecuteCommand();
            task_description.Click += (s, e) => ViewModel.EditTaskDescriptionCommand.ExecuteCommand();
            task_list.Click += (s, e) => ViewModel.EditListCommand.ExecuteCommand();
            task_position.Click += (s, e) => ViewModel.EditTaskPositionCommand.ExecuteCommand();
            task_view_members.Click += (s, e) => ViewModel.NavigateToViewTaskMembersCommand.ExecuteCommand();
            task_add_members.Click += (s, e) => ViewModel.NavigateToAddTaskMembersCommand.ExecuteCommand();
            task_remove_members.Click += (s, e) => ViewModel.NavigateToRemoveTaskMembersCommand.ExecuteCommand();
            task_delete.Click += (s, e) => ViewModel.DeleteTaskCommand.ExecuteCommand();

            // Setting the task id loads the task.
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
        }

        protected override void OnResume()
        {
            base.OnResume();
            // LoadCommand is null-checked, so if it is unset the reload is skipped rather than
            // throwing.
            if (_started)
                ViewModel.LoadCommand?.ExecuteCommand();
            // Set after the check, so the resume straight after OnCreate, whose load the
            // navigation parameter already started, does not load a second time.
            _started = true;
        }
    }
}
