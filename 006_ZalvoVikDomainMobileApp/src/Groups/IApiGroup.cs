/*
 * A group as one user sees it: image, name, member count, privacy flag and password, plus that
 * user's admin flag and membership status.
 */
using ZalvoVik.Domain.Contracts;

namespace ZalvoVik.Domain.MobileApp.Groups
{
    public interface IApiGroup
    {
        int ID { get; set; }
        string GroupImageURL { get; set; }
        string GroupName { get; set; }
        /// <summary>
        /// GroupMembershipStatus is a [Flags] type, so this can hold several statuses at once, such
        /// as Member | Admin = 10.
        /// </summary>
        Enumerations.GroupMembershipStatus Status { get; set; }
        bool Admin { get; set; }
        int Members { get; set; }
        bool Private { get; set; }
        string Password { get; set; }
    }
}
