using StudentEngage.Models.Interfaces;

namespace StudentEngage.Models.Dtos.UserTasks
{
    /// <summary>
    /// A user a task is shared with; Initials are shown in place of a picture.
    /// </summary>
    public class UserTaskMemberDTO : IUserTaskMemberData
    {
        public int UserId { get; set; }
        public string DisplayName { get; set; }
        public string Initials { get; set; }
    }
}
