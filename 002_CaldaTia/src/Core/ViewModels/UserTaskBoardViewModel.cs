/*
 * Loads a user's or group's task board from the API, keeps which list tab is selected, and offers
 * a menu for adding tasks, adding, editing and deleting lists. Navigation parameters set the board
 * id and type, and LoadBoard then fetches the board, fixes the selected tab and rebuilds the menu
 * items. Each change goes through a command that calls the API and then reloads the board. A
 * static field carries the edited list's id from the Edit list screen back to the next load, so
 * the tab can follow that list's new position. IsBusy is true while any of the four board commands
 * is running.
 */
using Microsoft.ApplicationInsights;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.UserTasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Environment;
using CaldaTia.Localization.Resources;
using CaldaTia.Network;

namespace CaldaTia.Core.ViewModels
{
    public class UserTaskBoardViewModel : ViewModelBase
    {
        /// <summary>
        /// Static, so it is shared by every instance and survives leaving this page. A nonzero
        /// value means an Edit list screen was opened; the next LoadBoard uses it and resets it to
        /// 0.
        /// </summary>
        private static int _editingListId;

        public List<ReactiveMenuItem> TopRightMenuItems = new List<ReactiveMenuItem>();

        [Reactive]
        public int Id { get; set; }

        [Reactive]
        public int TaskId { get; set; }

        [Reactive]
        public TaskBoardType Type { get; set; }

        [Reactive]
        public TaskBoardAction TaskBoardAction { get; set; } = TaskBoardAction.None;

        [Reactive]
        public int SelectedTabPosition { get; set; }
        /// <summary>
        /// Gives the ListId of the list at the selected tab, or 0 when there is no board or no
        /// lists.
        /// </summary>
        private int SelectedListId => UserBoard?.Lists?.ToList()[this.SelectedTabPosition].ListId ?? 0;

        [Reactive]
        public bool IsBusy { get; set; }

        [Reactive]
        public UserTaskBoardDTO UserBoard { get; set; }

        public ReactiveCommand<Unit, bool> LoadBoardCommand { get; }
        public ReactiveCommand<Unit, Unit> MoreMenuCommand { get; }
        public ReactiveCommand<Unit, Unit> NavigateToTaskEditMenuCommand { get; }
        private ReactiveCommand<Unit, Unit> DeleteTaskListCommand { get; }
        private ReactiveCommand<string, Unit> AddTaskListCommand { get; }
        private ReactiveCommand<Tuple<string, string>, Unit> AddTaskToListCommand { get; }

        public UserTaskBoardViewModel()
        {
            ToolBarTitle = AppResources.TaskBoardTitle;
            TopLeftButtonState = TopLeftButtonState.Back;

            AddTaskListCommand = CheckedCommand.CreateFromTask<string>(AddTaskListToUserBoard);
            AddTaskToListCommand = CheckedCommand.CreateFromTask<Tuple<string, string>>(AddTaskToList);
            DeleteTaskListCommand = CheckedCommand.CreateFromTask(DeleteTaskList);
            LoadBoardCommand = CheckedCommand.CreateFromTask(LoadBoard);

            // Only a Forbidden API response aborts the unit of work; any other load failure is
            // ignored here.
            LoadBoardCommand.ThrownExceptions.Subscribe(async exception =>
            {
                if ((exception as TorrarelApiException)?.Response?.ResponseCode == ResponseStatusCode.Forbidden)
                    await NavigationService.AbortUnitOfWork(exception, true);
            });

            // Combines the four IsExecuting streams with OR, so IsBusy stays true until the last
            // running command finishes.
            this.WhenAnyObservable(x => x.LoadBoardCommand.IsExecuting,
                           x => x.AddTaskListCommand.IsExecuting,
                           x => x.AddTaskToListCommand.IsExecuting,
                           x => x.DeleteTaskListCommand.IsExecuting,
                          (a, b, c, d) => a || b || c || d)
                .Subscribe(x => IsBusy = x);

            MoreMenuCommand = CheckedCommand.CreateFromTask(MoreMenuClicked);
            NavigateToTaskEditMenuCommand = CheckedCommand.Create(NavigateToTaskEditMenu);
        }

        /// <summary>
        /// LoadBoard reads both Id and Type, so this must run before the first load.
        /// </summary>
        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var parameter = store.Get<UserTaskBoardNavigationParameter>();

            this.Id = parameter.TaskBoardId;
            this.Type = parameter.Type;
        }

        /// <summary>
        /// Runs after every load, so the old commands are disposed before the list is emptied and
        /// refilled. With lists the order is Add task, Edit list, Add list, Delete list; with no
        /// lists only Add list remains.
        /// </summary>
        private void SetupTopRightMenu()
        {
            foreach (var menuItem in TopRightMenuItems)
            {
                menuItem.Command.Dispose();
            }

            TopRightMenuItems.Clear();

            bool hasListsToDelete = UserBoard?.Lists?.Count() > 0;

            if (hasListsToDelete)
            {
                TopRightMenuItems.AddRange(new[]
                {
                    new ReactiveMenuItem
                    {
                        DisplayTextResourceString = AppResources.AddTask,
                        Command = ReactiveCommand.CreateFromTask(AddTask)
                    },
                    new ReactiveMenuItem
                    {
                        DisplayTextResourceString = AppResources.EditList,
                        Command = ReactiveCommand.Create(() =>
                        {
                            // Recorded here so that, after coming back from the edit screen,
                            // LoadBoard can re-select this list by its new position.
                            _editingListId = this.SelectedListId;

                            NavigationService.NavigateTo(AppPage.EditTaskList, new EditTaskDetailsNavigationParameter
                            {
                                ListId = this.UserBoard.Lists.ToList()[this.SelectedTabPosition].ListId,
                                Type = Type,
                                Id = this.Id
                            });
                        })
                    }
                });
            }

            TopRightMenuItems.AddRange(new[]
            {
                new ReactiveMenuItem
                {
                    DisplayTextResourceString = AppResources.AddList,
                    Command = ReactiveCommand.CreateFromTask(AddTaskList)
                }
            });

            if (hasListsToDelete)
            {
                TopRightMenuItems.AddRange(new[]
                {
                    new ReactiveMenuItem
                    {
                        DisplayTextResourceString = AppResources.DeleteList,
                        Command = ReactiveCommand.CreateFromTask(DeleteConfirmation)
                    }
                });
            }
        }

        private async Task MoreMenuClicked()
        {
            await LangDialogService.ShowListDialog(TopRightMenuItems, AppResources.TaskBoardTitle);
        }

        public async Task<bool> LoadBoard()
        {
            // Type picks the endpoint: Board uses the user board summary, and any other type uses
            // the group summary.
            var userBoard = Type == TaskBoardType.Board ?
                 await TorrarelApi.GetBoardSummary(Id) :
                 await TorrarelApi.GetBoardSummaryForGroup(Id);

            // The page is asked to finish, but the method keeps going, so UserBoard becomes null
            // and the result is false.
            if (userBoard == null)
            {
                NavigationService.FinishCurrentAppPage();
            }

            // This runs before UserBoard is replaced, so SelectedListId is still taken from the
            // previous board at the current tab.
            if (_editingListId > 0)
            {
                await SetSelectedSectionFromEdit();
                _editingListId = 0;
                // A list Position of 0 would give tab -1, so the tab is reset to 0.
                if (SelectedTabPosition < 0)
                {
                    SelectedTabPosition = 0;
                }
            }

            UserBoard = userBoard;
            // A list deleted meanwhile (from its Edit list screen) may have held the selected tab.
            SelectedTabPosition = Math.Clamp(SelectedTabPosition, 0, Math.Max((UserBoard?.Lists?.Count() ?? 0) - 1, 0));

            // Rebuilt after UserBoard is set, because whether the list-dependent items appear
            // depends on the new lists.
            SetupTopRightMenu();

            return UserBoard != null;
        }

        private async Task AddTask()
        {
            // The dialog sends its two fields through AddTaskToListCommand instead of calling the
            // method directly, so the work counts toward IsBusy.
            await LangDialogService.ShowDialogWithTwoEditField(
                (title, description) => AddTaskToListCommand.ExecuteCommand(new Tuple<string, string>(title, description)),
                AppResources.AddTask,
                AppResources.Title,
                AppResources.Description);
        }

        /// <summary>
        /// Creating a task takes two calls: PutUserTask sends only the title, and EditUserTask then
        /// adds the description to the returned task. If the first call returns null, the edit is
        /// skipped but the board still reloads; if the edit fails, the method returns without
        /// reloading.
        /// </summary>
        private async Task AddTaskToList(Tuple<string, string> parameter)
        {
            string taskTitle = parameter.Item1;
            string description = parameter.Item2;
            if (!string.IsNullOrWhiteSpace(taskTitle))
            {
                this.TaskBoardAction = TaskBoardAction.AddTaskToList;

                // The task goes into the list at the selected tab; with no board or no lists,
                // SelectedListId is 0.
                UserTaskSummaryDTO task = await this.PutUserTask(taskTitle, this.SelectedListId);

                if (task is not null)
                {
                    UserTaskDTO taskDto = new UserTaskDTO
                    {
                        TaskId = task.TaskId,
                        Title = task.Title,
                        Position = task.Position,
                        Description = description
                    };

                    bool addSuccess = await TorrarelApi.EditUserTask(taskDto);
                    if (!addSuccess)
                    {
                        return;
                    }
                }

                await LoadBoard();
            }
            else
            {
                await LangDialogService.ShowMessage(AppResources.Error, AppResources.EmptyTaskTitle);
            }
        }

        private async Task AddTaskList()
        {
            // The entered title goes through AddTaskListCommand, so it is checked there and counts
            // toward IsBusy.
            await LangDialogService.ShowDialogWithOneEditField(
             (task) => AddTaskListCommand.ExecuteCommand(task),
             AppResources.Title,
             string.Empty,
             string.Empty,
             false);
        }

        private async Task AddTaskListToUserBoard(string task)
        {
            if (!string.IsNullOrWhiteSpace(task))
            {
                this.TaskBoardAction = TaskBoardAction.AddList;

                // Success means the API returned a list; only then is the board reloaded, and only
                // a successful reload moves the tab.
                var success = await this.PutUserTaskList(UserBoard.BoardId, task) is not null;

                if (success)
                {
                    success = await LoadBoard();
                }

                if (success)
                {
                    // Selects the last tab of the reloaded board. For example, 4 lists give tab 3.
                    this.SelectedTabPosition = UserBoard.Lists.Count() - 1;
                }
            }
            else
            {
                await LangDialogService.ShowMessage(AppResources.Error, AppResources.EmptyTaskListTitle);
            }
        }

        private async Task DeleteConfirmation()
        {
            // The dialog result is cast to int, and only a result of 0 runs the delete command.
            int alertResult = (int)await LangDialogService.Show(
                            title: AppResources.DeleteTaskList,
                            message: AppResources.DeleteTaskListAlert,
                            positiveButtonText: AppResources.Yes,
                            negativeButtonText: AppResources.No);

            if (alertResult == 0)
            {
                DeleteTaskListCommand.ExecuteCommand();
            }
        }

        private async Task DeleteTaskList()
        {
            // The action is recorded before the request, so it is set even if the delete fails.
            this.TaskBoardAction = TaskBoardAction.DeleteList;
            if (await TorrarelApi.DeleteUserTaskList(this.SelectedListId))
            {
                // The tab shifts left before the new lists arrive, and never below the first tab.
                // Deleting at tab 2 selects tab 1.
                this.SelectedTabPosition = Math.Max(0, SelectedTabPosition - 1);
                await LoadBoard();
            }
        }

        /// <summary>
        /// Fetches a single list by id straight from the API, without touching the board state.
        /// </summary>
        public async Task<UserTaskListDTO> LoadUserTasks(int listId)
        {
            return await TorrarelApi.GetUserTaskList(listId);
        }

        /// <summary>
        /// The new task DTO carries only the title; the target list id is passed to the API
        /// separately.
        /// </summary>
        public async Task<UserTaskSummaryDTO> PutUserTask(string taskTitle, int listId)
        {
            UserTaskSummaryDTO newTask = new UserTaskSummaryDTO
            {
                Title = taskTitle
            };

            return await TorrarelApi.PutUserTask(newTask, listId);
        }

        /// <summary>
        /// Same pattern as PutUserTask: the DTO holds only the title, and the board id is passed
        /// separately.
        /// </summary>
        public async Task<UserTaskListDTO> PutUserTaskList(int boardId, string title)
        {
            UserTaskListDTO newTaskList = new UserTaskListDTO
            {
                ListTitle = title
            };

            return await TorrarelApi.PutUserTaskList(newTaskList, boardId);
        }

        private void NavigateToTaskEditMenu()
        {
            // Passes the TaskId property as it stands to the task edit menu.
            NavigationService.NavigateTo(AppPage.EditTaskMenu, new UserTaskEditMenuNavigationParameter
            {
                TaskId = this.TaskId
            });
        }

        /// <summary>
        /// Queries the list at the currently selected tab and turns its Position into a zero-based
        /// tab index: Position 3 gives tab 2. When the API returns null, the tab is left unchanged.
        /// </summary>
        private async Task SetSelectedSectionFromEdit()
        {
            var editedList = await TorrarelApi.GetUserTaskListSummary(this.SelectedListId);

            if (editedList != null)
            {
                this.SelectedTabPosition = editedList.Position - 1;
            }
        }
    }
}
