/*
 * Input data for creating a group: name, read-only and private flags, member and admin ID lists,
 * password, description, and an image string with its file name.
 */
using System.Collections.Generic;

namespace ZalvoVik.Domain.MobileApp.Groups
{
    public class ApiCreateGroup : IApiCreateGroup
    {
        public string GroupName { get; set; }
        public bool GroupIsReadOnly { get; set; }
        public IEnumerable<int> MemberIDs { get; set; }
        public IEnumerable<int> AdminIDs { get; set; }
        public string Password { get; set; }
        public bool Private { get; set; }
        public string Image { get; set; }
        public string Filename { get; set; }
        public string Description { get; set; }
    }
}
