/*
 * Identifies one task member by user ID.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IUserTaskMemberData
    {
        int UserId { get; }
    }
}
