/*
 * Receives a no-argument notice that a task board has changed.
 */
namespace CaldaTia.Core.UserTasks.Notifications;

public interface ITaskBoardChangedObserver
{
    void TaskBoardHasChanged();
}
