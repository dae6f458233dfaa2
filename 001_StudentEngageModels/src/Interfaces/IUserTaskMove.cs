/*
 * Moves task TaskId into list ListId at Position, within board BoardId.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IUserTaskMove
    {
        int BoardId { get; }
        int TaskId { get; }
        int Position { get; }
        int ListId { get; }
    }
}
