/*
 * Task detail request. It takes board and list ids and gives the task id. It receives the title
 * and description, each with a heading and a selection action, plus menu sections for members,
 * position and list, and a board editor. It also exposes navigation to each editing screen.
 */
using System;
using CaldaTia.Core.Services.Menus;
using CaldaTia.Core.UserTasks.Tasks.Editing;

namespace CaldaTia.Shared.UserTasks.Tasks;

public interface IUserTaskRequest
{
    int BoardId { set; }
    int ListId { set; }
    int UserTaskId { get; }
    void SetTitle(string heading, string title, Action onTitleSelected);
    void SetDescription(string heading, string description, Action onDescriptionSelected);
    void GoToEditTitle();
    void GoToEditDescription();
    void GoToViewTaskMembers();
    void GoToAddTaskMembers();
    void GoToRemoveTaskMembers();
    void SetMembersOptions(MenuSection menuSection);
    void GoToEditPosition(int position);
    void SetPositionSection(MenuSection positionSection);

    void GoToEditList();
    void SetListOption(MenuSection listSection);

    void SetUpUserTaskBoardEditor(UserTaskBoardEditor userTaskBoardEditor);

    void ShowBoardLists();
}
