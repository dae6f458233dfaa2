/*
 * Settable group fields, including a GroupMembershipStatus value, an Admin flag, a Members count
 * held as an int, a privacy flag and a password string.
 */
using static ZalvoVik.Domain.Contracts.Enumerations;

namespace ZalvoVik.Domain.MobileApp.Groups
{
    public class ApiGroup : IApiGroup
    {
        public int ID { get; set; }
        public string GroupImageURL { get; set; }
        public string GroupName { get; set; }
        public string Description { get; set; }
        public GroupMembershipStatus Status { get; set; }
        public bool Admin { get; set; }
        public int Members { get; set; }
        public bool Private { get; set; }
        public string Password { get; set; }
    }
}
