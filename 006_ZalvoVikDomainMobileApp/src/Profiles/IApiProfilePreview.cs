/*
 * Short profile view: ID, image, display name and title, a current-user-blocked flag with its
 * message, a college-account flag, and EdgeRoles as one string.
 */
namespace ZalvoVik.Domain.MobileApp.Profiles
{
    public interface IApiProfilePreview
    {
        int ID { get; set; }
        string ImageURL { get; set; }
        string DisplayName { get; set; }
        string Title { get; set; }
        bool CurrentUserIsBlocked { get; set; }
        string BlockMessage { get; set; }
        bool IsCollegeAccount { get; set; }
        string EdgeRoles { get; set; }
    }
}
