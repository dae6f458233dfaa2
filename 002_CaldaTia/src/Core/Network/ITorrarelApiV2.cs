/*
 * Declares the HTTP endpoints the app calls under MobileAPIV2 and MobileAPI as a Refit interface,
 * from which Refit builds the client. Each method pairs a verb attribute with a route template.
 * Refit fills each {placeholder} from the parameter of the same name, sends the request and hands
 * back the decoded response body through an IObservable. List endpoints page in one of two ways,
 * depending on the route: by a page number with numberOfRows or PageSize, or by skip with take.
 */
using Newtonsoft.Json;
using Refit;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Benefits;
using StudentEngage.Models.Dtos.Connections;
using StudentEngage.Models.Dtos.Events;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Groups;
using StudentEngage.Models.Dtos.Home;
using StudentEngage.Models.Dtos.Institutions;
using StudentEngage.Models.Dtos.Likes;
using StudentEngage.Models.Dtos.Pages;
using StudentEngage.Models.Dtos.Pages.PageTimelines;
using StudentEngage.Models.Dtos.Pages.Posts;
using StudentEngage.Models.Dtos.Posts;
using StudentEngage.Models.Dtos.Profile;
using StudentEngage.Models.Dtos.ToDoItems;
using StudentEngage.Models.Dtos.UserTasks;
using StudentEngage.Models.Dtos;
using System;
using System.Collections.Generic;
using CaldaTia.Core.Common;
using StudentEngage.Models.Dto.Groups;

namespace CaldaTia.Core.Network
{
    /// <summary>
    /// Set at interface level, so every request below declares JSON content and asks for JSON back.
    /// </summary>
    [Headers("Content-Type: application/json",
             "Accept: application/json")]
    public interface ITorrarelApiV2
    {
        /// <summary>
        /// Placeholders bind by parameter name, not by position, so renaming a parameter without
        /// editing its placeholder stops it binding. nameFilter may be left out and then defaults
        /// to null.
        /// </summary>
        [Get("/MobileAPIV2/Connections?status={status}&pageNumber={pageNumber}&profileId={profileId}&numberOfRows={numberOfRows}&nameFilter={nameFilter}")]
        IObservable<ConnectionsDTO> GetConnections(int status, int pageNumber, int profileId, int numberOfRows, string nameFilter = null);
        [Get("/MobileAPIV2/Explore")]
        IObservable<ExploreDTO> GetExplore();
        [Get("/MobileAPIV2/TermsConditions/GetLatest")]
        IObservable<TermsAndConditionsDTO> GetLatestTermsAndConditions();
        [Get("/MobileAPIV2/PublicFeed?appName={appName}&pageNumber={pageNumber}&numberOfRows={numberOfRows}")]
        IObservable<FeedDTO> GetPublicFeed(string appName, int pageNumber, int numberOfRows);
        [Get("/MobileAPIV2/UnifiedFeed?pageStartDate={pageStartDate}&pageNumber={pageNumber}&numberOfRows={numberOfRows}")]
        IObservable<FeedDTO> GetUnifiedFeed(DateTime pageStartDate, int pageNumber, int numberOfRows);
        /// <summary>
        /// Only pageId has a placeholder. Refit sends the unmatched pageNumber and numberOfRows as
        /// extra query values, so GetPageDetails(7, 1, 20) requests pageId=7 plus pageNumber=1 and
        /// numberOfRows=20.
        /// </summary>
        [Get("/MobileApiV2/PageInfo?pageId={pageId}")]
        IObservable<PageInfoDTO> GetPageDetails(int pageId, int pageNumber, int numberOfRows);
        /// <summary>
        /// postId goes into the query string, while request is serialized as the JSON body.
        /// </summary>
        [Post("/MobileAPIV2/Feed/Comment?postId={postId}")]
        IObservable<PostCommentDTO> PostFeedComment(int postId, [Body] PostToFeedRequestDTO request);
        [Get("/MobileAPIV2/Home")]
        IObservable<HomeDTO> GetHome();
        [Get("/MobileAPI/ToDoItems/?id={id}")]
        IObservable<ApiToDoItemDTO> GetThingToDo(int id);
        /// <summary>
        /// The MobileAPI routes use capitalized PageNumber and PageSize in the query, where the V2
        /// routes use pageNumber and numberOfRows.
        /// </summary>
        [Get("/MobileAPI/ToDoItems/?PageNumber={pageNumber}&PageSize={pageSize}")]
        IObservable<List<ApiToDoItemPreviewDTO>> GetThingsToDo(int pageNumber, int pageSize);
        [Get("/MobileAPI/Benefits/?PageNumber={pageNumber}&PageSize={pageSize}")]
        IObservable<List<ApiBenefitPreviewDTO>> GetBenefits(int pageNumber, int pageSize);
        [Get("/MobileAPI/Benefits/?id={benefitId}")]
        IObservable<ApiBenefitDTO> GetBenefit(int benefitId);
        [Get("/MobileAPI/Events/?PageNumber={pageNumber}&PageSize={pageSize}")]
        IObservable<List<ApiEventPreviewDTO>> GetEvents(int pageNumber, int pageSize);
        /// <summary>
        /// JoinEvent and LeaveEvent put the event id in the route path rather than in the query
        /// string.
        /// </summary>
        [Put("/MobileAPI/Action/Events/JoinEvent/{id}")]
        IObservable<Ignore> JoinEvent(int id);
        [Put("/MobileAPI/Action/Events/LeaveEvent/{id}")]
        IObservable<Ignore> LeaveEvent(int id);
        [Get("/MobileAPI/Action/Events/GetEventById/{id}")]
        IObservable<ApiEventDTO> GetEvent(int id);
        /// <summary>
        /// The template orders skip, searchTerm, take, boardId, while the signature starts with
        /// boardId; order does not matter because each placeholder binds by name.
        /// </summary>
        [Get("/MobileAPI/Action/UserTaskMembers/SuggestTaskMembers/?skip={skip}&searchterm={searchTerm}&take={take}&boardid={boardId}")]
        IObservable<IEnumerable<UserTaskMemberDTO>> SuggestTaskMembers(int boardId, string searchTerm, int skip, int take);
        [Get("/MobileAPI/Action/PostLikes/GetViewableLikes/id/?type={type}&PageNumber={pageNumber}&PageSize={pageSize}")]
        IObservable<IEnumerable<ApiLikeDTO>> GetViewableLikes(int id, LikesPostType type, int pageNumber, int pageSize);
        /// <summary>
        /// Unless the caller passes false, every call sends MarkRead as true.
        /// </summary>
        [Get("/MobileAPIV2/Notifications?PageNumber={pageNumber}&NumberOfRows={numberOfRows}&MarkRead={markRead}")]
        IObservable<NotificationsDTO> GetNotifications(int pageNumber, int numberOfRows, bool markRead = true);
        [Delete("/MobileApiV2/Notifications?notificationId={notificationId}")]
        IObservable<string> DeleteNotification(string notificationId);
        [Put("/MobileAPIV2/notifications/deleteallnotifications")]
        IObservable<string> DeleteAllNotifications();
        [Put("/MobileAPIV2/notifications/MarkRead?notificationId={notificationId}")]
        IObservable<string> MarkNotificationAsRead(int notificationId);
        /// <summary>
        /// The response body is decoded as a bare integer rather than a DTO.
        /// </summary>
        [Get("/MobileAPIV2/LatestFeedPost")]
        IObservable<int> GetLatestFeedPost();
        [Get("/MobileAPI/Action/Groups/GetGroup/id")]
        IObservable<ApiGroupDTO> GetGroup(int id, int pageNumber = 0, int numberOfRows = 20);
        [Get("/MobileAPI/Action/MuteSettings/Get/?groupId={groupId}")]
        IObservable<MuteSettingsDTO> GetMuteSettings(int? groupId);
        [Get("/MobileAPI/GroupMembership/Viewable/?skip={skip}&groupid={groupId}&take={take}")]
        IObservable<List<UserProfileSummaryDTO>> GetViewableGroupMembers(int groupId, int skip, int take);
        [Put("/MobileApiV2/Groups/SaveGroupDescription")]
        IObservable<Ignore> SaveGroupDescription(int groupId, string description);
        [Get("/MobileAPIV2/GetOwnInstitution")]
        IObservable<InstitutionDTO> GetOwnInstitution();
        /// <summary>
        /// There are no placeholders here, so all three arguments travel as query values on the
        /// GET.
        /// </summary>
        [Get("/MobileAPIV2/Profile")]
        IObservable<ProfileDTO> GetProfile(int profileId, int pageNumber, int numberOfRows);
        [Put("/MobileAPIV2/Profile/LanguagePref")]
        IObservable<Ignore> SetLanguagePref(string languageCode);
        /// <summary>
        /// [Body] sends image as the serialized request content instead of placing it in the URL.
        /// </summary>
        [Put("/MobileAPIV2/Profile/Image")]
        IObservable<Ignore> SetProfileImage([Body] string image);
        [Put("/MobileAPIV2/Profile/DisplayName")]
        IObservable<Ignore> SetProfileDisplayName(string name);
        [Put("/MobileAPIV2/Profile/Bio")]
        IObservable<ApiResponseDTO> SetBio(string bio);
        [Get("/MobileAPIV2/Profile/Hobbies")]
        IObservable<HobbiesAndInterestsDTO> GetHobbiesAndInterests(int profileId);
        [Put("/MobileAPIV2/Profile/Hobbies")]
        IObservable<Ignore> SetHobbiesAndInterests(List<HobbyDTO> hobbiesAndInterests);
        [Put("/MobileAPIV2/Profile/Privacy")]
        IObservable<Ignore> SetProfilePrivacy(bool privateProfile);
        [Get("/MobileAPI/Action/Pages/PageSettings/?id={id}")]
        IObservable<PageSettingsDTO> GetPageSettings(int id);
        [Get("/MobileAPI/Action/Pages/Timeline/id?take={take}")]
        IObservable<PageTimelineDTO> GetPageTimeline(int id, int take);
        /// <summary>
        /// Wraps the skip/take page in ProgressivelyLoaded, the same shape that
        /// IPagePostLikesService.GetViewablePagePostLikes returns.
        /// </summary>
        [Get("/MobileAPI/Action/PagePosts/Likes/?postid={pagePostId}&skip={skip}&take={take}")]
        IObservable<ProgressivelyLoaded<UserProfileSummaryDTO>> GetPagePostLikes(int pagePostId, int skip, int take);
    }
}
