/*
 * Declares the back-end calls the app makes as a Refit interface, covering sign-in and
 * registration, groups, connections, profiles, reporting, events, task boards, instant messages,
 * pages and notifications; Refit builds the implementation from the attributes at run time. Each
 * attribute gives the verb and route. Parameters named in braces fill the route by name, a [Body]
 * parameter becomes the request content, and every other parameter is appended to the query string
 * under its own name unless aliased. Methods returning Task<string> hand back the response body as
 * text, while typed results are deserialized. Because binding is by name, the order of parameters
 * in a signature never changes the request.
 */
using Refit;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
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
using StudentEngage.Models.Dtos.SelfRegistration;
using StudentEngage.Models.Dtos.StudyGoals;
using StudentEngage.Models.Dtos.StudyRoutes;
using StudentEngage.Models.Dto.Groups;
using StudentEngage.Models.Dtos.Exams;
using StudentEngage.Models.Dtos.InstantMessageRecipients;
using StudentEngage.Models.Dtos.OpenId;
using StudentEngage.Models.Dtos.Pages;
using StudentEngage.Models.Dtos.Pages.PageTimelines;
using StudentEngage.Models.Dtos.Pages.Posts;
using StudentEngage.Models.Dtos.Timetable;
using StudentEngage.Models.Dtos.UserSelection;
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Common;
using CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions;
using ZalvoVik.Domain.MobileApp.Notifications;


namespace CaldaTia.Core.Network
{

	/// <summary>
	/// Some methods share one route and differ only in the query parameters they send, so keep
	/// their parameter names in step with the server when editing either of a pair.
	/// </summary>
	public interface ITorrarelApi
	{
		/// <summary>
		/// profileId is not in the route and has no [Body], so it travels in the query, e.g.
		/// /api/groups/12/invitations?profileId=34.
		/// </summary>
		[Post("/api/groups/{id}/invitations")]
		Task<string> InviteUserToGroupTaskAsync(int id, string profileId);

		/// <summary>
		/// Both arguments become query parameters; Refit drops a null argument from the query
		/// rather than sending it empty.
		/// </summary>
		[Get("/api/QuickSearchAdv/Search")]
		Task<List<ApiSearchSummaryDTO>> QuickSearch(string query, string searchTypes);

		/// <summary>
		/// data is a query parameter named data, not the body, so the removed member's value
		/// appears in the URL.
		/// </summary>
		[Post("/api/groups/{id}/remove-member")]
		Task<string> RemoveGroupMember(int id, string data);

		/// <summary>
		/// Same shape as RemoveGroupMember: the group id fills the path and data goes to the query.
		/// </summary>
		[Post("/api/groups/{id}/remove-admin")]
		Task<string> RemoveGroupAdmin(int id, string data);

		[Get("/api/GetPremises")]
		Task<List<InstitutionDTO>> GetPremises(string appName, string nameFilter);

		/// <summary>
		/// Unlike the neighbouring group actions, data is the request body here rather than a query
		/// parameter.
		/// </summary>
		[Post("/api/groups/{id}/change-password")]
		Task<string> ChangeGroupPassword(int id, [Body] string data);

		[Post("/api/groups/{id}/add-admin")]
		Task<string> AddGroupAdminToGroup(int id, string data);

		/// <summary>
		/// password is a query parameter; a null password is omitted from the URL rather than sent
		/// as an empty value.
		/// </summary>
		[Post("/api/groups/{id}/join")]
		Task<string> JoinGroup(int id, string password);

		/// <summary>
		/// Only the route id is sent, so the POST has neither a body nor a query string.
		/// </summary>
		[Post("/api/groups/{id}/leave")]
		Task<string> LeaveGroup(int id);

		[Get("/api/GetPagePostCommentReportDescription")]
		Task<AbuseReportingDescriptionDTO> GetPagePostCommentReportDescription(int pagePostCommentId);

		[Get("/api/GetGroupPostReportDescription")]
		Task<AbuseReportingDescriptionDTO> GetGroupPostReportDescription(int groupPostId);

		/// <summary>
		/// Paging is by page number and page size, both in the query, unlike the skip/take pairs
		/// that the suggestion and page endpoints use.
		/// </summary>
		[Get("/api/GetGallery")]
		Task<List<string>> GetGallery(int profileId, int pageNumber, int pageSize);
		
		/// <summary>
		/// The update DTO is serialized as the body, and the reply is deserialized into a full
		/// message DTO.
		/// </summary>
		[Post("/api/SendMessage")]
		Task<ApiMessageDTO> SendMessage([Body] ApiMessageUpdateDTO data);

		[Get("/api/GetMessages")]
		Task<List<ApiMessageDTO>> GetMessages(int messageThreadId, int pageNumber, int pageSize);

		/// <summary>
		/// This is the only route outside /api, but it is still relative to the same base address
		/// as every other call.
		/// </summary>
		[Get("/orgs/standards")]
		Task<string> GetUsageStandards();

		[Get("/api/GetRegistrationForm")]
		Task<RegistrationFormDTO> GetRegistrationForm(int institutionId);

		/// <summary>
		/// oldestMessageId is the only difference from GetMessageThread, which calls the same route
		/// without it.
		/// </summary>
		[Get("/api/GetInstantMessages")]
		Task<InstantMessageThreadSummaryDTO> GetOlderMessages(int messageThreadId, int oldestMessageId, int numberOfMessages);


		/// <summary>
		/// The same RegistrationFormDTO type returned by GetRegistrationForm is posted back here as
		/// the body.
		/// </summary>
		[Post("/api/RegisterWithPassword")]
		Task<RegistrationResponseDTO> RegisterWithPassword([Body] RegistrationFormDTO data);

		/// <summary>
		/// All four arguments, including both passwords, are query parameters, and the call has no
		/// body.
		/// </summary>
		[Post("/api/SetPassword")]
		Task<ApiUserIdentificationDTO> SetPassword(int locationId, string username, string oldPassword, string newPassword);

		/// <summary>
		/// The three identity values go in the query while the bool is the JSON body, so the
		/// content is literally true or false.
		/// </summary>
		[Post("/api/AcceptTermsAndConditions")]
		Task<ApiUserIdentificationDTO> AcceptTermsAndConditions(int locationId, string username, string password, [Body]bool data);

		/// <summary>
		/// AliasAs renames the query key, so the argument outhToken is sent as authToken=...;
		/// renaming the C# parameter leaves the request unchanged.
		/// </summary>
		[Post("/api/AcceptTermsAndConditionsForAuth")]
		Task<ApiUserIdentificationDTO> AcceptTermsAndConditionsForAuth(int institutionId, [AliasAs("authToken")]string outhToken);

		/// <summary>
		/// Unlike the two calls above, it takes no username, password or token argument;
		/// confirmedTsandcsId is its only query parameter.
		/// </summary>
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
		/// Here the new status is the body, but in UpdateConnectionStatusByProfileId it is a query
		/// parameter, even though both return the connection DTO.
		/// </summary>
		[Post("/api/connections/{id}/status")]
		Task<ApiConnectionDTO> UpdateConnectionStatus(int id, [Body] string status);

		[Post("/api/connections/status-by-profile-id/{profileId}")]
		Task<ApiConnectionDTO> UpdateConnectionStatusByProfileId(int profileId, string status);

		[Post("/api/connections/{id}/unblock")]
		Task<string> UnblockProfile(int id);

		/// <summary>
		/// Shares its route with RegisterForNotificationsV2; this form sends only deviceId and
		/// deviceType in the query.
		/// </summary>
		[Post("/api/devices/register")]
		Task<string> RegisterForNotifications(string deviceId, MobileDeviceTypes deviceType);

		/// <summary>
		/// Adds deviceInfo as a third query parameter on the same route, so one endpoint serves
		/// both forms.
		/// </summary>
		[Post("/api/devices/register")]
		Task<string> RegisterForNotificationsV2(string deviceId, MobileDeviceTypes deviceType, string deviceInfo);

		/// <summary>
		/// id fills the path, while filter and the paging values go to the query; a null filter is
		/// left out.
		/// </summary>
		[Get("/api/groups/{id}/non-admins")]
		Task<List<ApiProfileSummaryDTO>> GetGroupNonAdmins(int id, string filter, int pageNumber, int pageSize);

		[Get("/api/groups/{id}/non-members")]
		Task<List<ApiProfileSummaryDTO>> GetGroupNonMembers(int id, string filter, int pageNumber, int pageSize);

		[Get("/api/groups")]
		Task<List<ApiGroupDTO>> GetGroups(string startsWith, string requestedStatus, int pageNumber, int pageSize);


		/// <summary>
		/// Paging is skip/take, and the group id is a query parameter here rather than a path
		/// segment.
		/// </summary>
		[Get("/api/groups-images")]
		Task<List<PostedFileDTO>> GetGroupImages(int groupId, int skip, int take, string sortBy, string sortOrder);

		[Get("/api/groups-files")]
		Task<List<PostedFileDTO>> GetGroupFiles(int groupId, int skip, int take, string sortBy, string sortOrder);

		[Get("/api/groups/{id}")]
		Task<ApiGroupDTO> GetGroup(int id);

		/// <summary>
		/// There is no id in the route; the post reference is the query parameter data, as in the
		/// other three like/unlike calls.
		/// </summary>
		[Post("/api/groups/like-post")]
		Task<string> LikeGroupPost(string data);

		[Post("/api/groups/unlike-post")]
		Task<string> UnlikeGroupPost(string data);

		[Post("/api/profiles/like-post")]
		Task<string> LikeProfilePost(string data);

		[Post("/api/profiles/unlike-post")]
		Task<string> UnlikeProfilePost(string data);

		/// <summary>
		/// The result type is nullable, so callers must handle a null DTO.
		/// </summary>
		[Get("/api/enquiries")]
		Task<EnquiriesDTO?> GetEnquiries();

		[Get("/api/ApplicationsV3/Index")]
		Task<ApplicationsDTO?> GetApplications();

		/// <summary>
		/// accessToken is sent in the query string alongside type and parameters.
		/// </summary>
		[Get("/api/mobile-app/external-link")]
		Task<string> GetExternalLinkUrl(string type, string parameters, string accessToken);

		[Get("/api/ApplicationsV3/GetStudyRoute")]
		Task<StudyRouteDTO?> GetStudyRoute();

		[Get("/api/ApplicationsV3/GetStudyGoals")]
		Task<StudyGoalsDTO?> GetStudyGoals();

		// Sign-in and account

		[Post("/api/LoginWithUserNameAndPassword")]
		Task<ApiUserIdentificationDTO> LoginWithUserNameAndPassword([Body] ApiUserIdentificationRequestDTO request);

		/// <summary>
		/// Takes the same two arguments as GetUserIdentity and returns the same DTO type; only the
		/// route differs.
		/// </summary>
		[Get("/api/GetAuthToken")]
		Task<ApiUserIdentificationDTO> GetAuthToken(string oAuthToken, int locationId);

		[Get("/api/GetUserIdentity")]
		Task<ApiUserIdentificationDTO> GetUserIdentity(string oAuthToken, int locationId);

		/// <summary>
		/// id is the institution (location) id.
		/// </summary>
		[Get("/api/GetOpenIdSettings")]
		Task<OpenIdSettingsDTO> GetOpenIdSettings(int id);

		[Get("/api/GetEdgeRoleInfo")]
		Task<UserEdgeRoleDto> GetEdgeRoleInfo(string accessToken);

		[Get("/api/GetEdgeToken")]
		Task<EdgeTokenDTO> GetEdgeToken();

		[Get("/api/GetPrivacyPolicy")]
		Task<string> GetPrivacyPolicy();

		[Get("/api/GetPrivacyPolicyUrl")]
		Task<string> GetPrivacyPolicyUrl();

		[Get("/api/GetProspectusLandingPage")]
		Task<ExternalLinkDTO> GetProspectusLandingPage(string appName);

		[Get("/api/ApplicationsV3/GetExams")]
		Task<ExamsDTO> GetExams();

		/// <summary>
		/// start and end become query parameters, and Refit's URL formatter turns the DateTime
		/// values into text.
		/// </summary>
		[Get("/api/ApplicationsV3/GetTimetable")]
		Task<TimetablesDTO> GetTimetable(DateTime start, DateTime end);

		// Notifications

		[Get("/api/GetNotificationTotal")]
		Task<NotificationTotal> GetNotificationTotal();

		/// <summary>
		/// The device type is sent by its enum name as a plain string.
		/// </summary>
		[Post("/api/devices/unregister")]
		Task<string> UnregisterForNotifications(string deviceToken, string deviceType);

		/// <summary>
		/// The mute settings DTO is serialized as the JSON body.
		/// </summary>
		[Post("/api/mute-settings")]
		Task<string> PostMuteSettings([Body] MuteSettingsDTO data);

		// Connections and blocking. Here the id in the path is a profile id, as for UnblockProfile.

		[Post("/api/connections/by-profile-id/{id}")]
		Task<ApiConnectionDTO> AddNewConnection(int id);

		/// <summary>
		/// Takes the id as a string while AddNewConnection takes an int; both only fill the same
		/// path segment, so the string must hold a profile id.
		/// </summary>
		[Delete("/api/connections/by-profile-id/{id}")]
		Task<string> DeleteConnection(string id);

		[Post("/api/connections/{id}/block")]
		Task<string> BlockProfile(int id);

		/// <summary>
		/// The parameter order differs from GetProfileSummary, but each parameter binds by name, so
		/// the query is the same shape.
		/// </summary>
		[Get("/api/connections/blocked")]
		Task<List<ApiProfileSummaryDTO>> GetBlockedProfiles(int pageNumber, int pageSize, string startsWith);

		// Profiles, profile posts and their comments

		[Get("/api/profiles/{id}/summary")]
		Task<List<ApiProfileSummaryDTO>> GetProfileSummary(int id, int pageNumber, int pageSize, string startsWith);

		/// <summary>
		/// The caller always sends id 0; it goes in the query string.
		/// </summary>
		[Get("/api/profiles/search")]
		Task<List<ApiProfileSummaryDTO>> SearchAllUsers(int id, int pageNumber, int pageSize, string startsWith);

		/// <summary>
		/// Pages by skip/take, unlike SearchAllUsers, which uses page number and page size.
		/// </summary>
		[Get("/api/profiles/suggestions")]
		Task<UserSuggestionDTO> SuggestAllUsers(string searchTerm, int skip, int take);

		/// <summary>
		/// The profile ids go in the request body as a JSON array.
		/// </summary>
		[Post("/api/profiles/summaries")]
		Task<IEnumerable<UserProfileSummaryDTO>> GetUserProfiles([Body] IEnumerable<int> data);

		[Get("/api/profiles/posts/{profilePostId}")]
		Task<ApiPostDTO> GetProfilePostTaskAsync(int profilePostId);

		/// <summary>
		/// Returns the raw response text rather than the created post, unlike MakeCommentAsync,
		/// which yields the comment DTO.
		/// </summary>
		[Post("/api/profiles/posts")]
		Task<string> MakePostAsync([Body] ApiPostUpdateDTO post);

		/// <summary>
		/// The id is a string that fills the path slot; no parsing happens on this side.
		/// </summary>
		[Delete("/api/profiles/posts/{id}")]
		Task<string> DeleteProfilePost(string id);

		[Get("/api/profiles/posts/{postId}/comments")]
		Task<List<ApiCommentDTO>> GetProfileComments(int postId, int pageNumber, int pageSize);

		[Post("/api/profiles/comments")]
		Task<ApiCommentDTO> MakeCommentAsync([Body] ApiCommentUpdateDTO data);

		// Reporting. The report text arrives already encoded as "=" plus the URL-encoded message and
		// is sent as the raw request body.

		[Get("/api/GetProfilePostReportDescription")]
		Task<AbuseReportingDescriptionDTO> GetProfilePostReportDescription(string profilePostId);

		[Get("/api/GetPagePostReportDescription")]
		Task<AbuseReportingDescriptionDTO> GetPagePostReportDescription(int pagePostId);

		/// <summary>
		/// id fills the path, and the pre-encoded report string is the whole body.
		/// </summary>
		[Post("/api/profiles/{id}/report-description")]
		Task<string> SendReportDescription(int id, [Body] string data);

		/// <summary>
		/// posttype and postid go in the query next to the body, so one request carries the
		/// reported profile in the path and the post in the URL.
		/// </summary>
		[Post("/api/profiles/{id}/report")]
		Task<string> ReportUser(int id, [Body] string data, string posttype, int postid);

		// Events

		[Get("/api/events/{eventId}/attendees")]
		Task<List<UserProfileSummaryDTO>> GetViewableUsersAttendingEvent(int eventId, int skip, int take, string startsWith);

		// Groups

		[Post("/api/groups")]
		Task<ApiGroupDTO> CreateNewGroup([Body] ApiCreateGroupDTO createGroup);

		[Delete("/api/groups/{id}")]
		Task<string> DeleteGroup(int id);

		/// <summary>
		/// groupId comes last in the signature but still fills {groupId}; pageNumber, pageSize and
		/// filter go to the query.
		/// </summary>
		[Get("/api/groups/{groupId}/admins")]
		Task<List<ApiProfileSummaryDTO>> SearchGroupAdmins(int pageNumber, int pageSize, string filter, int groupId);

		/// <summary>
		/// Same binding as SearchGroupAdmins, on the members route.
		/// </summary>
		[Get("/api/groups/{groupId}/members")]
		Task<List<ApiProfileSummaryDTO>> SearchGroupMembers(int pageNumber, int pageSize, string filter, int groupId);

		/// <summary>
		/// Like the other group actions, the new value (a JSON string literal) goes as the query
		/// parameter "data".
		/// </summary>
		[Post("/api/groups/{id}/display-name")]
		Task<string> UpdateGroupDisplayName(int id, string data);

		/// <summary>
		/// isReadOnly is a bool query parameter, unlike the string data used by the other group
		/// setters.
		/// </summary>
		[Post("/api/groups/{id}/read-only")]
		Task<string> UpdateGroupIsReadOnly(int id, bool isReadOnly);

		[Post("/api/groups/{id}/website")]
		Task<string> UpdateGroupWebsite(int id, string data);

		[Post("/api/groups/{id}/website-name")]
		Task<string> UpdateGroupWebsiteName(int id, string data);

		/// <summary>
		/// The photo is too large for a query string, so the base64 JSON string is the request body.
		/// </summary>
		[Post("/api/groups/{id}/photo")]
		Task<string> UploadGroupPhoto(int id, [Body] string data);

		[Get("/api/groups/posts/{id}")]
		Task<ApiPostDTO> GetGroupPost(int id);

		[Post("/api/groups/posts")]
		Task<string> MakeGroupPostAsync([Body] ApiPostUpdateDTO post);

		[Delete("/api/groups/posts/{id}")]
		Task<string> RemoveGroupPost(int id);

		[Get("/api/groups/posts/{postId}/comments")]
		Task<List<ApiCommentDTO>> GetGroupComments(int postId, int pageNumber, int pageSize);

		[Post("/api/groups/comments")]
		Task<ApiCommentDTO> MakeGroupCommentAsync([Body] ApiCommentUpdateDTO data);

		/// <summary>
		/// Returns the same board DTO as GetBoardSummary, looked up by the group id in the path
		/// instead of a board id.
		/// </summary>
		[Get("/api/groups/{groupid}/task-board")]
		Task<UserTaskBoardDTO> GetBoardSummaryForGroup(int groupid);

		// User task boards, lists and tasks

		[Get("/api/user-task-boards/{boardid}")]
		Task<UserTaskBoardDTO> GetBoardSummary(int boardid);

		[Get("/api/user-task-boards/{boardId}/member-suggestions")]
		Task<List<UserTaskMemberDTO>> SuggestTaskMembers(int boardId, string searchTerm, int skip, int take);

		/// <summary>
		/// The list DTO is the body and boardId fills the path; the reply is deserialized as a
		/// UserTaskListDTO.
		/// </summary>
		[Put("/api/user-task-boards/{boardId}/lists")]
		Task<UserTaskListDTO> PutUserTaskList([Body] UserTaskListDTO data, int boardId);

		/// <summary>
		/// Takes the list id as a string, while GetUserTaskListSummary takes an int for its list
		/// path slot.
		/// </summary>
		[Get("/api/user-task-lists/{listid}")]
		Task<UserTaskListDTO> GetUserTaskList(string listid);

		[Get("/api/user-task-lists/{listId}/summary")]
		Task<UserTaskListDTO> GetUserTaskListSummary(int listId);

		[Post("/api/user-task-lists/edit")]
		Task<string> EditUserTaskList([Body] UserTaskListDTO data);

		[Post("/api/user-task-lists/move")]
		Task<string> MoveUserTaskList([Body] UserTaskListMoveDTO data);

		[Delete("/api/user-task-lists/{listId}")]
		Task<string> DeleteUserTaskList(string listId);

		/// <summary>
		/// As with PutUserTaskList, the body comes first in the signature and listId still binds to
		/// the route by name.
		/// </summary>
		[Put("/api/user-task-lists/{listId}/tasks")]
		Task<UserTaskSummaryDTO> PutUserTask([Body] UserTaskSummaryDTO data, int listId);

		[Get("/api/user-tasks/{taskId}")]
		Task<UserTaskDTO> GetUserTask(int taskId);

		[Post("/api/user-tasks/edit")]
		Task<string> EditUserTask([Body] UserTaskDTO data);

		[Post("/api/user-tasks/move")]
		Task<string> MoveUserTask([Body] UserTaskMoveDTO data);

		/// <summary>
		/// The lowercase {taskid} matches the lowercase parameter name, and the string id goes
		/// straight into the path.
		/// </summary>
		[Delete("/api/user-tasks/{taskid}")]
		Task<string> DeleteUserTask(string taskid);

		// Instant messages

		/// <summary>
		/// Same route as GetOlderMessages, without an oldestMessageId: the newest messages.
		/// </summary>
		[Get("/api/GetInstantMessages")]
		Task<InstantMessageThreadSummaryDTO> GetMessageThread(int messageThreadId, int numberOfMessages);

		[Get("/api/GetMessageThreads")]
		Task<List<ApiMessageThreadDTO>> GetMessageThreads(int pageNumber, int pageSize);

		[Post("/api/instant-message-threads")]
		Task<NewThreadCreationDTO> CreateThread([Body] NewThreadCreationRequestDTO data);

		/// <summary>
		/// The message DTO is the body, and the string thread id fills the lowercase route
		/// placeholder by name.
		/// </summary>
		[Put("/api/instant-message-threads/{messagethreadid}")]
		Task<string> PutInstantMessageThreads([Body] InstantMessageDTO data, string messagethreadid);

		[Delete("/api/instant-message-threads/{id}")]
		Task<string> DeleteMessageThread(string id);

		/// <summary>
		/// newTitle is a query parameter, so the POST carries no body.
		/// </summary>
		[Post("/api/instant-message-threads/{messageThreadId}/title")]
		Task<string> ChangeMessageThreadTitle(int messageThreadId, string newTitle);

		[Post("/api/instant-message-threads/{messageThreadId}/read")]
		Task<string> MessageHasBeenRead(int messageThreadId);

		/// <summary>
		/// Both ids fill path segments, and there is no query string.
		/// </summary>
		[Get("/api/instant-message-threads/{threadId}/messages/{messageId}")]
		Task<InstantMessageDetailsDTO> GetInstantMessageDetails(int threadId, int messageId);

		/// <summary>
		/// The image is a JSON-serialised Base64ImageFromFile, sent as the request body.
		/// </summary>
		[Post("/api/instant-message-threads/{messageThreadId}/image")]
		Task<InstantMessageDTO> SendImageMessage(int messageThreadId, [Body] string data);

		[Get("/api/instant-message-threads/{messageThreadId}/participants")]
		Task<List<UserProfileSummaryDTO>> GetParticipants(int messageThreadId, int skip, int take);

		[Get("/api/instant-message-threads/recipient-suggestions")]
		Task<RecipientSuggestionDTO> SuggestRecipients(string searchTerm, int skip, int take);

		// Pages

		[Post("/api/pages")]
		Task<PageTimelineSummaryDTO> CreatePage([Body] CreatePageDTO data);

		[Post("/api/pages/edit")]
		Task<string> EditPage([Body] EditPageDTO data);

		[Post("/api/pages/{id}/archive")]
		Task<string> ArchivePage(string id);

		/// <summary>
		/// skip, take and category are query parameters; the enum value is formatted into the URL.
		/// </summary>
		[Get("/api/pages/owned")]
		Task<PageSummaryCollectionDTO> GetOwnedPages(int skip, int take, PageCategory category);

		[Get("/api/pages/liked")]
		Task<PageSummaryCollectionDTO> GetLikedPages(int skip, int take, PageCategory category);

		/// <summary>
		/// The parameter order differs from GetOwnedPages and GetLikedPages, which is harmless
		/// because binding is by name.
		/// </summary>
		[Get("/api/pages/suggested")]
		Task<PageSummaryCollectionDTO> GetSuggestedPages(PageCategory category, int skip, int take);

		[Get("/api/pages/search")]
		Task<PageSearchResultDTO> SearchPages(string searchTerm, PageCategory category);

		[Get("/api/pages/{id}/settings")]
		Task<PageSettingsDTO> GetPageSettings(int id);

		[Get("/api/pages/{id}/admins")]
		Task<IEnumerable<UserProfileSummaryDTO>> GetPageAdmins(int id);

		[Get("/api/pages/{pageId}/admins-thread")]
		Task<NewThreadCreationDTO> GetPageAdminsThread(int pageId);

		[Get("/api/pages/{id}/timeline")]
		Task<PageTimelineDTO> GetPageTimeline(int id, int take);

		[Post("/api/pages/{id}/like")]
		Task<string> LikePage(int id);

		[Post("/api/pages/{id}/unlike")]
		Task<string> UnLikePage(int id);

		/// <summary>
		/// The result is wrapped in ProgressivelyLoaded, the same type GetViewablePagePostLikes
		/// uses for its skip/take paging.
		/// </summary>
		[Get("/api/pages/{pageId}/likes")]
		Task<ProgressivelyLoaded<UserProfileSummaryDTO>> GetViewableWhoLikedPage(int pageId, int skip, int take);

		/// <summary>
		/// GetPagePostsWithPostId uses the same route and adds startFromPostId to the query.
		/// </summary>
		[Get("/api/pages/{pageId}/posts")]
		Task<UserPagePostCollectionDTO> GetPagePosts(int pageId, int take);

		/// <summary>
		/// startFromPostId is a string, so passing null drops it from the query and the request
		/// then matches GetPagePosts.
		/// </summary>
		[Get("/api/pages/{pageId}/posts")]
		Task<UserPagePostCollectionDTO> GetPagePostsWithPostId(string startFromPostId, int pageId, int take);

		/// <summary>
		/// The body DTO comes first in the signature, but id still fills the route.
		/// </summary>
		[Post("/api/pages/{id}/posts")]
		Task<string> PublishPost([Body] NewUserPagePostDTO newUserPagePostDto, int id);

		// Page posts and their comments

		[Get("/api/page-posts/{id}")]
		Task<UserPagePostDetailsDTO> GetPagePostDetails(int id);

		/// <summary>
		/// Archive calls take string ids, while like and unlike on the same resources take ints;
		/// each only fills a path segment.
		/// </summary>
		[Post("/api/page-posts/{postId}/archive")]
		Task<string> ArchivePost(string postId);

		[Post("/api/page-posts/{postId}/like")]
		Task<string> LikePagePost(int postId);

		[Post("/api/page-posts/{postId}/unlike")]
		Task<string> UnlikePagePost(int postId);

		[Get("/api/page-posts/{pagePostId}/likes")]
		Task<ProgressivelyLoaded<UserProfileSummaryDTO>> GetViewablePagePostLikes(int pagePostId, int skip, int take);

		/// <summary>
		/// A null startFromCommentId is left out of the query: the first comments of the post.
		/// </summary>
		[Get("/api/page-posts/{id}/comments")]
		Task<UserPagePostCommentCollectionDTO> GetPagePostComments(int? startFromCommentId, int id, int numberOfCommentsToFetch);

		/// <summary>
		/// The new comment is the body, and the reply is deserialized into the created comment DTO.
		/// </summary>
		[Post("/api/page-posts/{id}/comments")]
		Task<UserPagePostCommentDTO> PostComment([Body] NewUserPagePostCommentDTO data, int id);

		[Post("/api/page-posts/comments/{commentId}/archive")]
		Task<string> ArchiveComment(string commentId);

		/// <summary>
		/// The comment id sits in the path under /comments/, not under a post id, so no post id is
		/// needed.
		/// </summary>
		[Post("/api/page-posts/comments/{commentId}/like")]
		Task<string> LikePostComment(int commentId);

		[Post("/api/page-posts/comments/{commentId}/unlike")]
		Task<string> UnlikePostComment(int commentId);
	}

}
