/*
 * Basic profile fields shared across this code: ApiComment, ApiPost, ApiMessage, ApiConnection and
 * ApiProfileSummary each wrap one and forward to it.
 */
namespace ZalvoVik.Domain.MobileApp.Profiles
{
    public class ApiProfilePreview : IApiProfilePreview
    {
        public int ID { get; set; }
        public string ImageURL { get; set; }
        public string DisplayName { get; set; }
        public string Title { get; set; }
        public bool CurrentUserIsBlocked { get; set; }
        public string BlockMessage { get; set; }
        public bool IsCollegeAccount { get; set; }
        public string EdgeRoles { get; set; }
    }
}
