/*
 * Keeps a task board screen in step with its view model. Each change of UserBoard rebuilds the
 * tabs, and each change of UserBoard or SelectedTabPosition runs ShowSelectedList, which selects
 * the matching tab and loads and lists that list's tasks. _fillingTabs stops tab changes made in
 * code from writing back to SelectedTabPosition. _tasksLoad drops task loads overtaken by newer
 * ones. _showing stops OnResume from registering for board changes after OnPause has run. OnResume
 * reloads the board and then observes it; OnPause stops observing.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.Common;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.UserTasks.Notifications;
using CaldaTia.Core.ViewModels;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Views;

namespace CaldaTia.Droid.Activities.UserTasks
{
    /// <summary>
    /// A task board (AppPage.UserTaskBoard): a tab for each list, the selected list's tasks (a tap
    /// opens the task) and the more menu. It loads again each time it shows, and on the board's
    /// hub events (TaskBoardNotificationCenter) while it shows.
    /// </summary>
    [Activity(Label = "Task board", ScreenOrientation = ScreenOrientation.Portrait)]
    public class UserTaskBoardActivity : AppCompatActivityBase<UserTaskBoardViewModel>, ITaskBoardChangedObserver
    {
        public ImageButton task_board_more { get; set; }
        public AccessibleTabLayout task_board_tabs { get; set; }
        public LinearLayout task_board_tasks { get; set; }

        /// <summary>
        /// True between OnResume and OnPause; checked after the awaited board load.
        /// </summary>
        private bool _showing;
        /// <summary>
        /// Set while tabs are added or selected in code, so TabSelected ignores those events.
        /// </summary>
        private bool _fillingTabs;
        /// <summary>
        /// Counts task loads; each ShowSelectedList takes the next number, and only the latest may
        /// draw.
        /// </summary>
        private int _tasksLoad;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = new UserTaskBoardViewModel();
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_user_task_board);
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent));

            task_board_more.SetMoreIcon();
            task_board_more.Click += (s, e) => ViewModel.MoreMenuCommand.ExecuteCommand();
            task_board_tabs.TabSelected += (s, e) =>
            {
                // Only user taps write SelectedTabPosition; a selection made in code would
                // otherwise start ShowSelectedList again through the subscription below.
                if (!_fillingTabs) ViewModel.SelectedTabPosition = e.Tab.Position;
            };

            this.WhenAnyValue(v => v.ViewModel.UserBoard).WhereNotNull().Subscribe(board =>
            {
                _fillingTabs = true;
                // Every tab is removed and one is added per list in board order, so tab positions
                // equal list indexes.
                task_board_tabs.RemoveAllTabs();
                foreach (var list in board.Lists)
                    task_board_tabs.AddTab(task_board_tabs.NewTab().SetText(list.ListTitle));
                _fillingTabs = false;
            });
            // Fires when either value changes, including once on subscribing if UserBoard is
            // already set. The board is passed on only so that null can be filtered out.
            this.WhenAnyValue(v => v.ViewModel.UserBoard, v => v.ViewModel.SelectedTabPosition, (board, _) => board)
                .WhereNotNull()
                .Subscribe(_ => ShowSelectedList());
        }

        /// <summary>Selects the tab of the selected list and shows that list's tasks.</summary>
        private async void ShowSelectedList()
        {
            var lists = ViewModel.UserBoard.Lists;
            // Brings an out-of-range position back into range; position 3 on a board of 2 lists
            // becomes 1, and with no lists the position is 0.
            var position = Math.Clamp(ViewModel.SelectedTabPosition, 0, Math.Max(lists.Count - 1, 0));
            _fillingTabs = true;
            // The ?. covers a missing tab, such as on a board with no lists.
            task_board_tabs.GetTabAt(position)?.Select();
            _fillingTabs = false;

            // Suppose tab A and then tab B are tapped quickly. A's load gets 1 and B's gets 2.
            // When A's load returns, _tasksLoad is 2, so A's result is dropped and only B's tasks
            // are drawn.
            var load = ++_tasksLoad;
            var list = lists.Count > 0 ? await ViewModel.LoadUserTasks(lists[position].ListId) : null;
            if (load != _tasksLoad)
                return;
            // Tasks are rebuilt from scratch; a board with no lists, or a null result, leaves the
            // area empty.
            task_board_tasks.RemoveAllViews();
            foreach (var task in list?.Tasks ?? Enumerable.Empty<StudentEngage.Models.Dtos.UserTasks.UserTaskSummaryDTO>())
            {
                var item = new ReactiveMenuItem
                {
                    DisplayTextResourceString = task.Title,
                    Command = ReactiveCommand.Create(() =>
                    {
                        // The tapped task's id is stored on the view model first, because the
                        // navigation command is run without an argument.
                        ViewModel.TaskId = task.TaskId;
                        ViewModel.NavigateToTaskEditMenuCommand.ExecuteCommand();
                    })
                };
                task_board_tasks.AddView(new ReactiveMenuListItem(item, task_board_tasks).View);
            }
        }

        protected override async void OnResume()
        {
            base.OnResume();
            _showing = true;
            // The board load is awaited first so its BoardId is known. If OnPause ran in the
            // meantime, _showing is false and no observer is registered.
            await ViewModel.LoadBoardCommand.ExecuteCommandAsync();
            if (_showing && ViewModel.UserBoard != null)
                IocCommon.TaskBoardNotificationCenter.ObserveTaskBoardChanges(ViewModel.UserBoard.BoardId, this);
        }

        protected override void OnPause()
        {
            _showing = false;
            // Stopped on every pause, so a change that arrives while the board is hidden does not
            // reload it.
            IocCommon.TaskBoardNotificationCenter.StopObservingTaskBoardChanges(this);
            base.OnPause();
        }

        /// <summary>Comes from the hub's thread.</summary>
        public void TaskBoardHasChanged() => RunOnUiThread(() => ViewModel.LoadBoardCommand.ExecuteCommand());
    }
}
