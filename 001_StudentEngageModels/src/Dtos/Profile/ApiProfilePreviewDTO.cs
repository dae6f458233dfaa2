/*
 * Holds the small set of data shown for a profile: identity, name, image, title, block state, role
 * and whether a page can be created. ApiProfileDTO keeps one instance and forwards most of its own
 * fields to it.
 */
using StudentEngage.Models.Interfaces;

namespace StudentEngage.Models.Dtos.Profile
{
    public class ApiProfilePreviewDTO : IApiProfilePreview
    {
        #region Properties
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string DisplayName { get; set; }
        public string Title { get; set; }
        public bool CurrentUserIsBlocked { get; set; }
        public string BlockMessage { get; set; }
        public bool IsCollegeAccount { get; set; }
        public string EdgeRoles { get; set; }
        public int UserRoleID { get; set; }
        public bool CanCreatePage { get; set; }
        #endregion

    }
}
