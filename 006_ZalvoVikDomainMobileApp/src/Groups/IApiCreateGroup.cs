/*
 * Input for creating a group: a name, member and admin ID lists, a password, read-only and private
 * flags, and an image held as a string with its file name.
 */
using System.Collections.Generic;

namespace ZalvoVik.Domain.MobileApp.Groups
{
    public interface IApiCreateGroup
    {
        string GroupName { get; set; }
        IEnumerable<int> MemberIDs { get; set; }
        IEnumerable<int> AdminIDs { get; set; }
        string Password { get; set; }
        bool GroupIsReadOnly { get; set; }
        bool Private { get; set; }
        string Image { get; set; }
        string Filename { get; set; }
    }
}
