/*
 * Backs the task-details menu: it takes a task id from navigation, lets the base class load that
 * task, and then offers commands for editing, moving, deleting and managing the task's members.
 * Title and description edits are applied to the local properties first, sent to the API as a full
 * task built by GetUserTask, and rolled back if the API returns false. The list and position
 * pickers fetch fresh data each time and use the index the dialog returns to pick both what is
 * sent and the new label.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.UserTasks.Tasks.Editing;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;
using CaldaTia.Shared.UserTasks.Tasks;

namespace CaldaTia.Core.ViewModels;

public class UserTaskEditMenuViewModel : UserTaskEditViewModelBase
{
	[Reactive] public string ChangeTaskListButtonString { get; set; }

	[Reactive] public string TaskPositionInListString { get; set; }

	public ReactiveCommand<Unit, Unit> NavigateToViewTaskMembersCommand { get; set; }

	public ReactiveCommand<Unit, Unit> NavigateToAddTaskMembersCommand { get; set; }

	public ReactiveCommand<Unit, Unit> NavigateToRemoveTaskMembersCommand { get; set; }

	public ReactiveCommand<Unit, Unit> DeleteTaskCommand { get; set; }

	public ReactiveCommand<Unit, Unit> EditTaskTitleCommand { get; set; }

	public ReactiveCommand<Unit, Unit> EditTaskDescriptionCommand { get; set; }

	public ReactiveCommand<Unit, Unit> EditListCommand { get; set; }

	public ReactiveCommand<Unit, Unit> EditTaskPositionCommand { get; set; }

	public UserTaskEditMenuViewModel()
	{
		ToolBarTitle = AppResources.TaskDetails;
		TopLeftButtonState = TopLeftButtonState.Back;

		// The list button label follows ListTitle from each load, and EditListPosition also sets
		// it directly after a successful move.
		this.WhenAnyValue(x => x.ListTitle)
			.Subscribe(x => ChangeTaskListButtonString = x);

		// A null Position is skipped, so the label keeps its last value.
		this.WhenAnyValue(x => x.Position)
			.Where(x => x.HasValue)
			.Subscribe(x => TaskPositionInListString = x.ToString());

		NavigateToViewTaskMembersCommand = ReactiveCommand.Create(NavigateToViewTaskMembers);

		NavigateToAddTaskMembersCommand = ReactiveCommand.Create(NavigateToAddTaskMembers);

		NavigateToRemoveTaskMembersCommand = ReactiveCommand.Create(NavigateToRemoveTaskMembers);

		EditTaskTitleCommand = ReactiveCommand.Create(EditTaskTitle);

		// IsBusy is tied only to the title-edit and delete commands; the other commands leave it
		// unchanged.
		EditTaskTitleCommand.IsExecuting
				   .Subscribe(x => IsBusy = x);

		DeleteTaskCommand = ReactiveCommand.CreateFromTask(DeleteTaskConfirmation);

		DeleteTaskCommand.IsExecuting
				   .Subscribe(x => IsBusy = x);

		EditTaskDescriptionCommand = ReactiveCommand.Create(EditTaskDescription);

		EditListCommand = ReactiveCommand.CreateFromTask(EditListPosition);

		EditTaskPositionCommand = ReactiveCommand.CreateFromTask(EditTaskPosition);
	}

	/// <summary>
	/// Setting a positive TaskId is what makes the base class create and run its LoadCommand, so
	/// the task's data arrives only after this call.
	/// </summary>
	public void ReadNavigationParameter(INavigationParameterStore store)
	{
		UserTaskEditMenuNavigationParameter param = store.Get<UserTaskEditMenuNavigationParameter>();

		TaskId = param.TaskId;
	}

	private void EditTaskTitle()
	{
		LangDialogService.ShowDialogWithOneEditField(UpdateTitle, AppResources.EditName,
			string.Empty, string.Empty, false);
	}

	private async void UpdateTitle(string title)
	{
		if (string.IsNullOrEmpty(title))
		{
			await LangDialogService.ShowError(AppResources.EmptyTileAlert);
		}
		else
		{
			// Title is changed before the call so that GetUserTask sends the new value; the old
			// value is restored when EditUserTask returns false.
			var oldTitle = Title;
			Title = title;

			var updated = await TorrarelApi.EditUserTask(GetUserTask());

			if (!updated)
			{
				Title = oldTitle;
			}
		}
	}

	private void EditTaskDescription()
	{
		LangDialogService.ShowDialogWithOneEditField(UpdateDescription, AppResources.EditDescription,
			string.Empty, string.Empty, false);
	}

	private async void UpdateDescription(string description)
	{
		// Empty input is not rejected here: the base class turns an empty Description into the
		// AddDescription placeholder, and GetUserTask turns that back into string.Empty, so
		// clearing the field sends an empty description.
		var oldDescription = Description;
		Description = description;
		var updated = await TorrarelApi.EditUserTask(GetUserTask());
		if (!updated)
		{
			Description = oldDescription;
		}
	}

	private async Task EditListPosition()
	{
		var b = await TorrarelApi.GetBoardSummary(BoardId);

		// A null summary ends the command without showing a dialog.
		if (b == null) return;

		var editor = new UserTaskBoardEditor
		{
			UserTaskBoardSummary = b
		};

		// The callback uses the selected index both for the move and to read the new label, so the
		// label is the title at that same index.
		var titles = editor.ProvideBoardListTitles();

		await DialogService.ShowListMessage(titles, AppResources.MoveToList, async index =>
		{
			var res = await editor.MoveUserTaskToDifferentList(TaskId, index);

			if (!res) return;

			// Reloading refreshes ListId, ListTitle and Position from the server after the move.
			LoadCommand.ExecuteCommand();

			if (index >= 0)
			{
				ChangeTaskListButtonString = titles[index];
			}
		});
	}

	private async Task EditTaskPosition()
	{
		var l = await TorrarelApi.GetUserTaskList(ListId);

		if (l == null) return;

		// Tasks without a position are dropped and the rest are sorted ascending; for example,
		// positions 3, null and 1 give ["1", "3"].
		var positions = l.Tasks.OrderBy(t => t.Position)
			.Where(t => t.Position.HasValue)
			.Select(t => t.Position.Value.ToString()).ToArray();

		await DialogService.ShowListMessage(positions, AppResources.MoveTaskToPosition, async position =>
		{
			// The chosen string is parsed back to an int, so the target is the position number
			// itself and not the dialog index.
			var moved = await new UserTaskMoveService()
				.MoveUserTaskPosition(BoardId, ListId, TaskId, int.Parse(positions[position]));

			if (moved)
			{
				TaskPositionInListString = positions[position];
			}
		});
	}

	private async Task DeleteTaskConfirmation()
	{
		var result = await LangDialogService.Show(AppResources.DeleteTask, AppResources.DeleteTaskAlert, AppResources.Yes, AppResources.No);

		// Only a Positive answer deletes, and the page closes only when DeleteUserTask returns
		// true.
		if (result == DialogResult.Positive)
		{
			var t = await TorrarelApi.DeleteUserTask(TaskId);

			if (t)
			{
				NavigationService.FinishCurrentAppPage();
			}
		}
	}
	/// <summary>
	/// Each of the three member pages receives only the task id through
	/// UserTaskMembersNavigationParameter.
	/// </summary>
	private void NavigateToViewTaskMembers()
	{
		NavigationService.NavigateTo(AppPage.ViewTaskMembers,
			new UserTaskMembersNavigationParameter
			{
				TaskId = TaskId
			});
	}

	private void NavigateToAddTaskMembers()
	{
		NavigationService.NavigateTo(AppPage.AddTaskMembers,
			new UserTaskMembersNavigationParameter
			{
				TaskId = TaskId
			});
	}

	private void NavigateToRemoveTaskMembers()
	{
		NavigationService.NavigateTo(AppPage.RemoveTaskMembers,
			new UserTaskMembersNavigationParameter
			{
				TaskId = TaskId
			});
	}
}
