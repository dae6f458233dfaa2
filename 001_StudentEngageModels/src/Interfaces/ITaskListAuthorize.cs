/*
 * Read-only list ID, shared by any request that targets one task list.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface ITaskListAuthorize
    {
        int ListId { get; }
    }
}
