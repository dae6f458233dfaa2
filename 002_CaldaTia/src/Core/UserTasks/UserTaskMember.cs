/*
 * Identifies a task member by user id, display name and initials.
 */
namespace CaldaTia.Core.UserTasks
{
    public class UserTaskMember
    {
        public string Initials { get; set; }

        public string DisplayName { get; set; }

        public int UserId { get; set; }
    }
}
