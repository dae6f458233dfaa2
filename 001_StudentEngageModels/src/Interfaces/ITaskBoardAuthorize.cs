/*
 * Read-only board ID, shared by any request that targets one task board.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface ITaskBoardAuthorize
    {
        int BoardId { get; }
    }
}
