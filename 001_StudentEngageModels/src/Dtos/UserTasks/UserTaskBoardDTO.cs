using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.UserTasks
{
    /// <summary>
    /// The user's task board and its lists.
    /// </summary>
    public class UserTaskBoardDTO
    {
        public int BoardId { get; set; }
        public string Name { get; set; }
        public List<UserTaskListDTO> Lists { get; set; } = new List<UserTaskListDTO>();
    }
}
