using Refit;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.AbuseReportDescriptions;
using StudentEngage.Models.Dtos.Applications;
using StudentEngage.Models.Dtos.Authentication;
using StudentEngage.Models.Dtos.Enquiries;
using StudentEngage.Models.Dtos.Events;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Groups;
using StudentEngage.Models.Dtos.Institutions;
using StudentEngage.Models.Dtos.InstantMessaging;
using StudentEngage.Models.Dtos.Messages;
using StudentEngage.Models.Dtos.Posts;
using StudentEngage.Models.Dtos.Profile;
using StudentEngage.Models.Dtos.Reporting;
using StudentEngage.Models.Dtos.SelfRegistration;
using StudentEngage.Models.Dtos.StudyGoals;
using StudentEngage.Models.Dtos.StudyRoutes;


namespace CaldaTia.Core.Network
{

	/// <summary>
	/// Refit generates the implementation from these attributes. Any parameter that is neither
	/// named in the route template nor marked [Body] is sent in the query string under its own
	/// name, so renaming a parameter changes the request.
	/// </summary>
	public interface ITorrarelApi
	{
		/// <summary>
		/// profileId is sent as a query parameter, and the group id is part of the path.
		/// </summary>
		[Post("/api/groups/{id}/invitations")]
		Task<string> InviteUserToGroupTaskAsync(int id, string profileId);

		[Get("/api/QuickSearchAdv/Search")]
		Task<List<ApiSearchSummaryDTO>> QuickSearch(string query, string searchTypes);

		[Post("/api/groups/{id}/remove-member")]
		Task<string> RemoveGroupMember(int id, string data);

		[Post("/api/groups/{id}/remove-admin")]
		Task<string> RemoveGroupAdmin(int id, string data);

		[Get("/api/GetPremises")]
		Task<List<InstitutionDTO>> GetPremises(string appName, string nameFilter);

		/// <summary>
		/// Unlike the other group actions, which send their string as a query parameter, this one
		/// sends the value as the request body.
		/// </summary>
		[Post("/api/groups/{id}/change-password")]
		Task<string> ChangeGroupPassword(int id, [Body] string data);

		[Post("/api/groups/{id}/add-admin")]
		Task<string> AddGroupAdminToGroup(int id, string data);

		[Post("/api/groups/{id}/join")]
		Task<string> JoinGroup(int id, string password);

		[Post("/api/groups/{id}/leave")]
		Task<string> LeaveGroup(int id);

		[Get("/api/GetPagePostCommentReportDescription")]
		Task<AbuseReportingDescriptionDTO> GetPagePostCommentReportDescription(int pagePostCommentId);

		[Get("/api/GetGroupPostReportDescription")]
		Task<AbuseReportingDescriptionDTO> GetGroupPostReportDescription(int groupPostId);

		[Get("/api/GetGallery")]
		Task<List<string>> GetGallery(int profileId, int pageNumber, int pageSize);
		
		[Post("/api/SendMessage")]
		Task<ApiMessageDTO> SendMessage([Body] ApiMessageUpdateDTO data);

		[Get("/api/GetMessages")]
		Task<List<ApiMessageDTO>> GetMessages(int messageThreadId, int pageNumber, int pageSize);

		/// <summary>
		/// This route has no /api prefix, unlike the other calls.
		/// </summary>
		[Get("/orgs/standards")]
		Task<string> GetUsageStandards();

		[Get("/api/GetRegistrationForm")]
		Task<RegistrationFormDTO> GetRegistrationForm(int institutionId);

		/// <summary>
		/// The method name differs from the route. Older messages are fetched relative to
		/// oldestMessageId rather than by page number.
		/// </summary>
		[Get("/api/GetInstantMessages")]
		Task<InstantMessageThreadSummaryDTO> GetOlderMessages(int messageThreadId, int oldestMessageId, int numberOfMessages);


		[Post("/api/RegisterWithPassword")]
		Task<RegistrationResponseDTO> RegisterWithPassword([Body] RegistrationFormDTO data);

		[Post("/api/SetPassword")]
		Task<ApiUserIdentificationDTO> SetPassword(int locationId, string username, string oldPassword, string newPassword);

		[Post("/api/AcceptTermsAndConditions")]
		Task<ApiUserIdentificationDTO> AcceptTermsAndConditions(int locationId, string username, string password, [Body]bool data);

		[Post("/api/AcceptTermsAndConditionsForAuth")]
		Task<ApiUserIdentificationDTO> AcceptTermsAndConditionsForAuth(int institutionId, [AliasAs("authToken")]string outhToken);

		[AuthorizeHeader]
		[Post("/api/AcceptConfirmedTermsAndConditionsWhileLoggedIn")]
		Task<ApiUserIdentificationDTO> AcceptTermsAndConditionsWhileLoggedIn(int confirmedTsandcsId);

		[Get("/api/connections/search")]
		Task<List<ApiConnectionDTO>> SearchConnections(string startsWith, string status, int pageNumber, int pageSize);

		[Get("/api/CanChangeDisplayName")]
		Task<string> CanChangeDisplayName();

		[Post("/api/groups/{id}/accept-invitation")]
		Task<string> AcceptGroupInvite(int id);

		[Post("/api/groups/{id}/reject-invitation")]
		Task<string> RejectGroupInvite(int id);

		/// <summary>
		/// The status string goes in the body here, but UpdateConnectionStatusByProfileId sends it
		/// as a query parameter.
		/// </summary>
		[Post("/api/connections/{id}/status")]
		Task<ApiConnectionDTO> UpdateConnectionStatus(int id, [Body] string status);

		[Post("/api/connections/status-by-profile-id/{profileId}")]
		Task<ApiConnectionDTO> UpdateConnectionStatusByProfileId(int profileId, string status);

		[Post("/api/connections/{id}/unblock")]
		Task<string> UnblockProfile(int id);

		[Post("/api/devices/register")]
		Task<string> RegisterForNotifications(string deviceId, MobileDeviceTypes deviceType);

		/// <summary>
		/// This posts to the same route as RegisterForNotifications. The only difference is the
		/// extra deviceInfo query parameter.
		/// </summary>
		[Post("/api/devices/register")]
		Task<string> RegisterForNotificationsV2(string deviceId, MobileDeviceTypes deviceType, string deviceInfo);

		[Get("/api/groups/{id}/non-admins")]
		Task<List<ApiProfileSummaryDTO>> GetGroupNonAdmins(int id, string filter, int pageNumber, int pageSize);

		[Get("/api/groups/{id}/non-members")]
		Task<List<ApiProfileSummaryDTO>> GetGroupNonMembers(int id, string filter, int pageNumber, int pageSize);

		[Get("/api/groups")]
		Task<List<ApiGroupDTO>> GetGroups(string startsWith, string requestedStatus, int pageNumber, int pageSize);


		/// <summary>
		/// These group listings page with skip and take, whereas the other lists use pageNumber and
		/// pageSize.
		/// </summary>
		[Get("/api/groups-images")]
		Task<List<PostedFileDTO>> GetGroupImages(int groupId, int skip, int take, string sortBy, string sortOrder);

		[Get("/api/groups-files")]
		Task<List<PostedFileDTO>> GetGroupFiles(int groupId, int skip, int take, string sortBy, string sortOrder);

		[Get("/api/groups/{id}")]
		Task<ApiGroupDTO> GetGroup(int id);

		[Post("/api/groups/like-post")]
		Task<string> LikeGroupPost(string data);

		[Post("/api/groups/unlike-post")]
		Task<string> UnlikeGroupPost(string data);

		[Post("/api/profiles/like-post")]
		Task<string> LikeProfilePost(string data);

		[Post("/api/profiles/unlike-post")]
		Task<string> UnlikeProfilePost(string data);

		[Get("/api/enquiries")]
		Task<EnquiriesDTO?> GetEnquiries();

		[Get("/api/ApplicationsV3/Index")]
		Task<ApplicationsDTO?> GetApplications();

		[Get("/api/mobile-app/external-link")]
		Task<string> GetExternalLinkUrl(string type, string parameters, string accessToken);

		[Get("/api/ApplicationsV3/GetStudyRoute")]
		Task<StudyRouteDTO?> GetStudyRoute();

		[Get("/api/ApplicationsV3/GetStudyGoals")]
		Task<StudyGoalsDTO?> GetStudyGoals();
	}

}
