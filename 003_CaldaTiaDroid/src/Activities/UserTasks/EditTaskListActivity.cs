/*
 * Sets up the edit screen for one list of a task board. The view model is created before
 * base.OnCreate, the layout is wired, and the navigation parameter is read from the intent. The
 * title and position text follow the view model one way. Taps on them and on delete run the
 * matching view-model commands, and the list summary and board loads start at the end.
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
    /// A board's list (AppPage.EditTaskList): a tap on its title renames it, on its position moves
    /// it; delete asks first. The board loads again when it shows.
    /// </summary>
    [Activity(Label = "Edit list", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EditTaskListActivity : AppCompatActivityBase<EditTaskBoardViewModel>
    {
        public TextView edit_list_title { get; set; }
        public TextView edit_list_position { get; set; }
        public Button edit_list_delete { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Created before base.OnCreate, so the view model is already set while the base runs
            // its own setup.
            ViewModel = new EditTaskBoardViewModel();
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_edit_task_list);
            // The parameter is read before the loads below start, and before any command can be
            // tapped.
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            edit_list_delete.Text = AppResources.DeleteList;
            this.OneWayBind(ViewModel, vm => vm.Title, v => v.edit_list_title.Text);
            this.OneWayBind(ViewModel, vm => vm.TaskListPositionString, v => v.edit_list_position.Text);
            edit_list_title.Click += (s, e) => ViewModel.EditNameCommand.ExecuteCommand();
            edit_list_position.Click += (s, e) => ViewModel.EditTaskListPositionCommand.ExecuteCommand();
            edit_list_delete.Click += (s, e) => ViewModel.DeleteTaskListCommand.ExecuteCommand();

            // Both loads start only after the parameter is read and every binding and handler is
            // in place.
            ViewModel.LoadTaskListSummaryCommand.ExecuteCommand();
            ViewModel.LoadTaskBoardCommand.ExecuteCommand();
        }
    }
}
