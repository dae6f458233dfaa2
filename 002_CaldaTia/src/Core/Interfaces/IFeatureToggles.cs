/*
 * Read-only flags that report whether the task boards and pages features are on.
 */
namespace CaldaTia.Core.Interfaces
{
    public interface IFeatureToggles
    {
        bool TaskBoards { get; }

        bool Pages { get; }
    }
}
