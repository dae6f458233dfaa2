using StudentEngage.Models.Interfaces;
using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.Groups
{
    /// <summary>
    /// A group to create or update. Image is the uploaded picture's content and Filename its name;
    /// both stay null to keep the current picture.
    /// </summary>
    public class ApiCreateGroupDTO : IApiCreateGroup
    {
        public string GroupName { get; set; }
        public IEnumerable<int> MemberIDs { get; set; }
        public IEnumerable<int> AdminIDs { get; set; }
        public string Password { get; set; }
        public bool GroupIsReadOnly { get; set; }
        public bool Private { get; set; }
        public string Image { get; set; }
        public string Filename { get; set; }
        public string Description { get; set; }
        public string WebsiteName { get; set; }
        public string Website { get; set; }
    }
}
