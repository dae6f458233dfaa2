namespace StudentEngage.Models.Dtos.UserTasks
{
    /// <summary>
    /// Moves the task TaskId to the list ListId of board BoardId, at Position; a null Position
    /// puts it at the end of that list.
    /// </summary>
    public class UserTaskMoveDTO
    {
        public UserTaskMoveDTO()
        {
        }

        public UserTaskMoveDTO(int taskId, int boardId, int listId, int? position)
        {
            TaskId = taskId;
            BoardId = boardId;
            ListId = listId;
            Position = position;
        }

        public int TaskId { get; set; }
        public int BoardId { get; set; }
        public int ListId { get; set; }
        public int? Position { get; set; }
    }
}
