/*
 * Loads a task by id for title or description editing and fills the matching request.
 */
using System.Threading.Tasks;

namespace CaldaTia.Shared.UserTasks.Tasks;

public interface IUserTaskEditService
{
    Task LoadUserTaskForTitleEditing(int taskId, IUserTaskEditTitleRequest request);
    Task LoadUserTaskForDescriptionEditing(int taskId, IUserTaskEditDescriptionRequest request);
}
