using StudentEngage.Models.Interfaces;

namespace StudentEngage.Models.Dtos.UserTasks
{
    /// <summary>
    /// Moves the list ListId of board BoardId to Position.
    /// </summary>
    public class UserTaskListMoveDTO : IUserTaskListMove
    {
        public int BoardId { get; set; }
        public int ListId { get; set; }
        public int Position { get; set; }
    }
}
