using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.UserTasks
{
    /// <summary>
    /// A list of a task board, with its tasks.
    /// </summary>
    public class UserTaskListDTO
    {
        public int ListId { get; set; }
        public int BoardId { get; set; }
        public string ListTitle { get; set; }
        public int Position { get; set; }
        public List<UserTaskSummaryDTO> Tasks { get; set; } = new List<UserTaskSummaryDTO>();
    }
}
