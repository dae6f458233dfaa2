/*
 * Moves list ListId to position Position within board BoardId.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IUserTaskListMove
    {
        int BoardId { get; }
        int Position { get; }
        int ListId { get; }
    }
}
