/*
 * Backs the screen for editing one task list on a board. ReadNavigationParameter has to run first,
 * because it sets ListId, Id and Type, which the load calls send to TorrarelApi. When a list
 * summary arrives, a subscription copies it into Title and TaskListPositionString. The rename,
 * move and delete actions then work on that summary and on the loaded board. IsBusy follows the
 * commands while they run, and a successful delete closes the page with the board id as its
 * result.
 */
using ReactiveUI;
using StudentEngage.Models.Dtos.UserTasks;
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Environment;
using CaldaTia.Localization.Resources;
using CaldaTia.Network;

namespace CaldaTia.Core.ViewModels
{
    public class EditTaskBoardViewModel : ViewModelBase
    {
        #region Properties

        [Reactive]
        public bool IsBusy { get; set; }

        [Reactive]
        public int ListId { get; set; }

        [Reactive]
        public string Title { get; set; }

        [Reactive]
        public TaskBoardType Type { get; set; }

        [Reactive]
        public UserTaskBoardDTO UserTaskBoard { get; set; }

        [Reactive]
        public string TaskListPositionString { get; set; }

        [Reactive]
        public UserTaskListDTO UserTaskListSummary { get; set; }

        #endregion

        #region Commands

        public ReactiveCommand<Unit, Unit> LoadTaskBoardCommand { get; set; }
        public ReactiveCommand<Unit, Unit> LoadTaskListSummaryCommand { get; set; }
        public ReactiveCommand<Unit, Unit> DeleteTaskListCommand { get; set; }
        public ReactiveCommand<Unit, Unit> EditNameCommand { get; set; }
        public ReactiveCommand<Unit, Unit> EditTaskListPositionCommand { get; set; }

        #endregion

        [Reactive] public int Id { get; set; }

        #region Constructor

        public EditTaskBoardViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.EditList;

            LoadTaskListSummaryCommand = ReactiveCommand.CreateFromTask(LoadTaskListSummary);
            DeleteTaskListCommand = ReactiveCommand.Create(DeleteConfirmation);
            EditNameCommand = ReactiveCommand.CreateFromTask(EditTitle);
            EditTaskListPositionCommand = ReactiveCommand.CreateFromTask(EditListPosition);
            LoadTaskBoardCommand = ReactiveCommand.CreateFromTask(LoadBoard);

            // The board load writes IsBusy separately from the other four commands, so whichever
            // source changes last sets the flag.
            LoadTaskBoardCommand.IsExecuting.Subscribe(x => IsBusy = x);
            // Only a Forbidden API response is acted on, by aborting the unit of work; any other
            // exception reaching this subscription is left alone.
            LoadTaskBoardCommand.ThrownExceptions.Subscribe(async exception =>
            {
                if (exception is TorrarelApiException torrarelApiException)
                {
                    if (torrarelApiException.Response?.ResponseCode == ResponseStatusCode.Forbidden)
                    {
                        await NavigationService.AbortUnitOfWork(exception);
                    }
                }
            });

            // WhenAnyObservable combines the latest value of each IsExecuting stream, so IsBusy
            // stays true while any one runs; for example, a rename still running gives false,
            // false, true, false, which makes IsBusy true.
            this.WhenAnyObservable(v => v.LoadTaskListSummaryCommand.IsExecuting,
                                   v => v.DeleteTaskListCommand.IsExecuting,
                                   v => v.EditNameCommand.IsExecuting,
                                   v => v.EditTaskListPositionCommand.IsExecuting,
                                   (a, b, c, d) => IsBusy = a || b || c || d)
                .Subscribe();
            
            this.WhenAnyValue(v => v.UserTaskListSummary)
                .WhereNotNull()
                .Subscribe(userTaskSummary =>
                {
                    // A null or empty list title shows the AddTitle placeholder, while the
                    // position is shown as its plain number text.
                    Title = string.IsNullOrEmpty(userTaskSummary.ListTitle) ? AppResources.AddTitle : userTaskSummary.ListTitle;
                    TaskListPositionString = userTaskSummary.Position.ToString();
                });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// ReactiveCommand.Create wraps this as a synchronous action, so the command stops
        /// executing at the first await, before the user answers the dialog.
        /// </summary>
        private async void DeleteConfirmation()
        {
            var dialogAwait = await DialogService.Show(AppResources.DeleteTaskList, AppResources.DeleteTaskListAlert, AppResources.Yes, AppResources.No);

            // Only a result of 0 counts as confirmation; any other answer leaves the list
            // untouched.
            if (dialogAwait == 0)
            {
                var result = await TorrarelApi.DeleteUserTaskList(ListId);

                    // Reads UserTaskBoard for the board id; a board that failed to load hands back 0.
                    if (result)
                    NavigationService.SetResultAndFinish(AppPage.UserTaskBoard, new UserTaskBoardNavigationParameter()
                    {
                        TaskBoardId = UserTaskBoard?.BoardId ?? 0
                    });
            }
        }

        private async Task EditTitle()
        {
            // UpdateTitle is passed as the callback that receives the text entered in the dialog,
            // which starts empty.
            await LangDialogService.ShowDialogWithOneEditField(UpdateTitle, AppResources.EditName, string.Empty, string.Empty);
        }

        private async void UpdateTitle(string title)
        {
            // An empty name is rejected before anything changes locally or on the server.
            if (string.IsNullOrEmpty(title))
            {
                await DialogService.ShowError(AppResources.EmptyTileAlert);
                return;
            }

            // optimistically update title
            var oldTitle = Title;
            // Title changes before the request so the screen updates at once, and it goes back to
            // the old value if EditUserTaskList reports failure.
            Title = title;

            // update the local item
            UserTaskListSummary.ListTitle = title;

            // send request to edit title
            var result = await TorrarelApi.EditUserTaskList(UserTaskListSummary);

            if (!result)
            {
                Title = oldTitle;
            }
        }
        private async Task EditListPosition()
        {
            // Moving needs the board's list positions, so nothing happens until LoadBoard has
            // stored a board.
            if (UserTaskBoard == null)
            {
                return;
            }

            // Positions are sorted ascending, and both arrays share that order, so the chosen
            // index picks matching entries; lists at 3, 1, 2 give [1, 2, 3], and choosing index 1
            // sends Position 2 and shows "2".
            var positions = UserTaskBoard.Lists.OrderBy(t => t.Position).Select(t => t.Position).ToArray();
            var positionsToString = Array.ConvertAll(positions, listPosition => listPosition.ToString());

            await DialogService.ShowListMessage(positionsToString, AppResources.MoveListToPosition, async (position) =>
            {
                var moveData = new UserTaskListMoveDTO()
                {
                    BoardId = UserTaskBoard.BoardId,
                    ListId = UserTaskListSummary.ListId,
                    Position = positions[position]
                };
                var result = await TorrarelApi.MoveUserTaskList(moveData);

                if (result)
                {
                    TaskListPositionString = positionsToString[position];
                }

            });
        }

        private async Task LoadBoard()
        {
            // Type picks the endpoint: a board summary for Id, or the group variant that also
            // takes Id.
            var userTaskBoard = Type == TaskBoardType.Board
                                    ? await TorrarelApi.GetBoardSummary(Id)
                                    : await TorrarelApi.GetBoardSummaryForGroup(Id);
            // A null reply keeps whatever board was loaded earlier.
            if (userTaskBoard != null)
            {
                UserTaskBoard = userTaskBoard;
            }
        }

        #endregion

        #region Public Methods

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var taskDetailsParameter = store.Get<EditTaskDetailsNavigationParameter>();

            ListId = taskDetailsParameter.ListId;
            Id = taskDetailsParameter.Id;
            Type = taskDetailsParameter.Type;
        }

        /// <summary>
        /// A null summary is ignored, so the previous summary and the fields filled from it stay as
        /// they are.
        /// </summary>
        public async Task LoadTaskListSummary()
        {
            var userTaskListSummary = await TorrarelApi.GetUserTaskListSummary(ListId);
            if (userTaskListSummary != null)
            {
                UserTaskListSummary = userTaskListSummary;
            }
        }
        #endregion
    }
}
