using StudentEngage.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace StudentEngage.Models.Dtos.UserTasks
{
    /// <summary>
    /// A task in full: where it is (board, list and position in the list), what it says, and who
    /// it is shared with. Position is null for a task not yet placed.
    /// </summary>
    public class UserTaskDTO : IUserTaskData
    {
        public int TaskId { get; set; }
        public int BoardId { get; set; }
        public int ListId { get; set; }
        public string ListTitle { get; set; }
        public int? Position { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public IEnumerable<UserTaskMemberDTO> Members { get; set; } = new List<UserTaskMemberDTO>();

        public IEnumerable<IUserTaskMemberData> GetMembers()
        {
            return Members ?? Enumerable.Empty<IUserTaskMemberData>();
        }
    }
}
