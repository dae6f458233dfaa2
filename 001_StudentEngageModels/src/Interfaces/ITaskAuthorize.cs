/*
 * Read-only task ID, shared by any request that targets one task.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface ITaskAuthorize
    {
        int TaskId { get; }
    }
}
