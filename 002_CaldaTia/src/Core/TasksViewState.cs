/*
 * Four task view states; Outstanding is 0 and the default value.
 */
namespace CaldaTia.Core
{
    public enum TasksViewState
    {
        Outstanding,
        Completed,
        List,
        Chart
    }
}
