/*
 * Group as listed to a user, with membership status, admin flag, member count and privacy
 * settings.
 */
namespace StudentEngage.Models.Interfaces
{
    public interface IApiGroup
    {
        int ID { get; set; }
        string GroupImageURL { get; set; }
        string GroupName { get; set; }
        GroupMembershipStatus Status { get; set; }
        bool Admin { get; set; }
        int Members { get; set; }
        bool Private { get; set; }
        string Password { get; set; }
    }
}
