/*
 * Supplies a task id and shows that task's members, with an action to run when one is selected.
 */
using System;
using System.Collections.Generic;
using StudentEngage.Models.Dtos.UserTasks;

namespace CaldaTia.Shared.UserTasks.Tasks;

public interface ITaskMembersViewRequest
{
    int UserTaskId { get; }
    void ShowTaskMembers(IEnumerable<UserTaskMemberDTO> userTaskMembers, Action<UserTaskMemberDTO> memberSelected);
}
