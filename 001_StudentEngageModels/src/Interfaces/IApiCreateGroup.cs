/*
 * Input for creating a group: name, member and admin id lists, access settings, and an image with
 * its file name.
 */
using System.Collections.Generic;

namespace StudentEngage.Models.Interfaces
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
