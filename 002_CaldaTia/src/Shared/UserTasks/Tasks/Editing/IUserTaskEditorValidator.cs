/*
 * Exposes a single title validation step with no arguments or result.
 */
namespace CaldaTia.Shared.UserTasks.Tasks.Editing;

public interface IUserTaskEditorValidator
{
    void TitleValidator();
}
