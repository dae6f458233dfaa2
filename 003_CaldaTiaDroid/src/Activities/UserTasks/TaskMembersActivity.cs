/*
 * Runs one members screen in three modes chosen by the subclass through Mode. The base creates the
 * view model for that mode and shows the search box only for adding. It then picks editable or
 * plain rows, and adds either a Done button that runs EditMembersConfirmationCommand or row taps
 * that open a profile. Each new ShownMembers value gets a new adapter. The navigation parameter is
 * read last, after every binding and handler is in place.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.ViewModels;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Views.UserTaskBoard;

namespace CaldaTia.Droid.Activities.UserTasks
{
    /// <summary>
    /// A task's members (UserTaskMembersViewModel) in the mode of the subclass: view (a row opens
    /// the profile); add (the search suggests the board's people) or remove, where a row toggles
    /// the person and Done saves.
    /// </summary>
    public abstract class TaskMembersActivity : AppCompatActivityBase<UserTaskMembersViewModel>
    {
        public EditText task_members_search { get; set; }
        public ListView task_members_list { get; set; }
        public TextView task_members_empty { get; set; }

        /// <summary>
        /// Read before base.OnCreate and before the layout exists, so an override must not rely on
        /// either; the three subclasses below return a constant.
        /// </summary>
        protected abstract UserTaskMembersViewModelMode Mode { get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The mode is fixed when the view model is constructed, before base.OnCreate runs.
            ViewModel = new UserTaskMembersViewModel(Mode);
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_task_members);

            // Add and Remove both count as editing: rows become UserEditTaskMembersListItem and a
            // Done button is added. Only View gets plain rows and profile taps.
            var editing = Mode != UserTaskMembersViewModelMode.ViewMembers;
            // The search box shows in Add mode only, though its two-way binding and editor action
            // are wired in every mode.
            task_members_search.Visibility = (Mode == UserTaskMembersViewModelMode.AddMembers).ToVisibility();
            task_members_empty.Text = ViewModel.EmptyViewTitle;
            this.Bind(ViewModel, vm => vm.SearchString, v => v.task_members_search.Text);
            // The keyboard's action key loads suggestions for whatever SearchString holds at that
            // moment.
            task_members_search.EditorAction += (s, e) => ViewModel.LoadSuggestedMembersCommand.ExecuteCommand();
            this.OneWayBind(ViewModel, vm => vm.IsEmptyStateVisible, v => v.task_members_empty.Visibility, v => v.ToVisibility());
            // A null ShownMembers is skipped, so the list keeps its last adapter; each non-null
            // value gets a fresh NonRecyclingListAdapter over it.
            this.WhenAnyValue(v => v.ViewModel.ShownMembers).WhereNotNull().Subscribe(members =>
                task_members_list.Adapter = new NonRecyclingListAdapter<UserTaskMemberDtoViewModel>(members, (member, parent) => editing
                    ? new UserEditTaskMembersListItem(this, ViewModel, member, parent)
                    : new UserTaskMemberListItem(this, member, parent)));
            if (editing)
            {
                var done = AddRightToolBarTextButton().GetDoneMenuButton();
                done.Click += (s, e) => ViewModel.EditMembersConfirmationCommand.ExecuteCommand();
            }
            else
            {
                // The tap position indexes ShownMembers as it is when tapped. That matches the
                // rows, because each new ShownMembers value replaces the adapter.
                task_members_list.ItemClick += (s, e) => ViewModel.NavigateToProfileCommand.ExecuteCommand(ViewModel.ShownMembers[e.Position]);
            }

            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));
        }
    }

    /// <summary>
    /// Each concrete activity only fixes Mode; its Activity attribute gives it its own label and
    /// portrait orientation.
    /// </summary>
    [Activity(Label = "Task members", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ViewTaskMembersActivity : TaskMembersActivity
    {
        protected override UserTaskMembersViewModelMode Mode => UserTaskMembersViewModelMode.ViewMembers;
    }

    [Activity(Label = "Add task members", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AddTaskMembersActivity : TaskMembersActivity
    {
        protected override UserTaskMembersViewModelMode Mode => UserTaskMembersViewModelMode.AddMembers;
    }

    [Activity(Label = "Remove task members", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RemoveTaskMembersActivity : TaskMembersActivity
    {
        protected override UserTaskMembersViewModelMode Mode => UserTaskMembersViewModelMode.RemoveMembers;
    }
}
