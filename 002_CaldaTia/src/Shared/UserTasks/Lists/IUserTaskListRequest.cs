/*
 * Gives a nullable ListId and takes the board id. It shows task summaries and receives either the
 * added task or an error message.
 */
using System.Collections.Generic;
using StudentEngage.Models.Dtos.UserTasks;

namespace CaldaTia.Shared.UserTasks.Lists;

public interface IUserTaskListRequest
{
    int? ListId { get; }

    int BoardId { set; }

    void ShowTasks(IEnumerable<UserTaskSummaryDTO> userTasks);
    void TaskAddedError(string errorMessage);
    void TaskAddedSuccess(UserTaskSummaryDTO userTaskSummary);
}
