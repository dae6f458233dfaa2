using Refit;
using StudentEngage.Models;
using StudentEngage.Models.Dto.Groups;
using StudentEngage.Models.Dtos;
using StudentEngage.Models.Dtos.AbuseReportDescriptions;
using StudentEngage.Models.Dtos.Applications;
using StudentEngage.Models.Dtos.Authentication;
using StudentEngage.Models.Dtos.Enquiries;
using StudentEngage.Models.Dtos.Exams;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Groups;
using StudentEngage.Models.Dtos.Institutions;
using StudentEngage.Models.Dtos.InstantMessageRecipients;
using StudentEngage.Models.Dtos.InstantMessaging;
using StudentEngage.Models.Dtos.Messages;
using StudentEngage.Models.Dtos.OpenId;
using StudentEngage.Models.Dtos.Pages;
using StudentEngage.Models.Dtos.Pages.PageTimelines;
using StudentEngage.Models.Dtos.Pages.Posts;
using StudentEngage.Models.Dtos.Posts;
using StudentEngage.Models.Dtos.Profile;
using StudentEngage.Models.Dtos.SelfRegistration;
using StudentEngage.Models.Dtos.StudyGoals;
using StudentEngage.Models.Dtos.StudyRoutes;
using StudentEngage.Models.Dtos.Timetable;
using StudentEngage.Models.Dtos.UserSelection;
using StudentEngage.Models.Dtos.UserTasks;
using StudentEngage.Models.Property_Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web;
using CaldaTia.Core;
using CaldaTia.Core.Common;
using CaldaTia.Core.Domain;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Core.Network;
using CaldaTia.Core.Services.Groups.Attachments.Sorting;
using CaldaTia.Core.ViewModels.Dto.UserPermissionsAndInteractions;
using ZalvoVik.Domain.MobileApp.Notifications;
using Core.Network;
using ReactiveUI;
using System.Net.Http;

namespace CaldaTia
{
    public class TorrarelApi
    {
        #region Base Stuff
        /// <summary>
        /// Static, so it is shared by every TorrarelApi instance; nothing in this class reads or writes
        /// it.
        /// </summary>
        public static bool UpdateFirebaseTokenRequired = false;
        /// <summary>
        /// Inside this class `Environment` means this property, not System.Environment, so the
        /// static calls below go to AppEnvironment.Current.
        /// </summary>
        private static AppEnvironment Environment => AppEnvironment.Current;
        private ITorrarelApi Api { get; }
        /// <summary>
        /// Backed by AppEnvironment rather than a field, so every TorrarelApi instance sees the same
        /// last post id. MakePostAsync sets it after a successful post.
        /// </summary>
        private int LastFeedPostId
        {
            get { return AppEnvironment.LastFeedPostId; }
            set { AppEnvironment.LastFeedPostId = value; }
        }

        public TorrarelApi(ITorrarelApi api)
        {
            Api = api;
        }
        /// <summary>
        /// The value has the form "TorrarelAuth &lt;token&gt;", using whatever token AppEnvironment
        /// holds when this is called.
        /// </summary>
        public static string GetAuthorizationHeaderValue()
        {
            return ($"TorrarelAuth {AppEnvironment.Current.AuthToken}");
        }
        /// <summary>
        /// Each call asks the provider for a client, and the caller owns it. GetImage disposes it
        /// with `using`.
        /// </summary>
        public ITorrarelApiClient GetWebClient()
        {
            return Environment.TorrarelApiClientProvider();
        }
        public async Task<List<InstitutionDTO>> GetPremises(string appName, string nameFilter = "%")
        {
            return await GetResponse<List<InstitutionDTO>>(async () => await Api.GetPremises(appName, nameFilter), true);
        }
        /// <summary>
        /// Returns null without calling the server when no access token can be obtained. A null
        /// result can therefore mean either no token or a failed call.
        /// </summary>
        public async Task<UserEdgeRoleDto> GetEdgeRoleInfo()
        {
            string token = string.Empty;
            var tokenResult = await AppEnvironment.Current.AccessTokenService.GetAccessTokenAsync();
            if (tokenResult != null)
            {
                token = tokenResult.AccessToken;
                return await GetResponse<UserEdgeRoleDto>(async () => await Api.GetEdgeRoleInfo(token), true);
            }
            return null;

        }
        public async Task<EdgeTokenDTO> GetEdgeToken()
        {
            return await GetResponse<EdgeTokenDTO>(async () => await Api.GetEdgeToken(), true);
        }
        public async Task<ExternalLinkDTO> GetProspectusLandingPage(string appName)
        {
            return await GetResponse<ExternalLinkDTO>(async () => await Api.GetProspectusLandingPage(appName), true);
        }
        public async Task<ApiPostDTO> GetProfilePostTaskAsync(int profilePostId)
        {
            return await GetResponse<ApiPostDTO>(async () => await Api.GetProfilePostTaskAsync(profilePostId), true);
        }
        public async Task<string> PostMuteSettings(MuteSettingsDTO data)
        {
            return await GetResponse<string>(async () => await Api.PostMuteSettings(data), true);
        }
        public async Task<List<ApiCommentDTO>> GetProfileComments(int postId, PagedQuery query)
        {
            return (await GetResponse<List<ApiCommentDTO>>(async () => await Api.GetProfileComments(postId, query.PageNumber, query.PageSize), true));
        }
        /// <summary>
        /// Encodes the text before sending, with spaces as "+" and "&amp;" as "%26". For example "a
        /// b&amp;c" is sent as "a+b%26c".
        /// </summary>
        public async Task<ApiCommentDTO> MakeCommentAsync(ApiCommentUpdateDTO comment)
        {
            //we do this because we are overriding the marshalling behaviour and we need to escape the comment text so we don't get just what comes
            //before an &
            comment.Content = HttpUtility.UrlEncode(comment.Content);

            return await GetResponse<ApiCommentDTO>(async () => await Api.MakeCommentAsync(comment), true);
        }
        /// <summary>
        /// Returns true only when the server sent a body back. That body is parsed as the new post
        /// so its ID can be remembered.
        /// </summary>
        public async Task<bool> MakePostAsync(ApiPostUpdateDTO post)
        {
            //we do this because we are overriding the marshalling behaviour and we need to escape the post text so we don't get just what comes
            //before an & or a "
            post.Content = HttpUtility.UrlEncode(post.Content);
            // T is inferred as string here, so the raw response body is kept and parsed below.
            var apiResponsePost = await GetResponse(async () => await Api.MakePostAsync(post), true);
            if (apiResponsePost != null)
            {
                var returnedPost = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiPostDTO>(apiResponsePost);
                // Records the new post's ID in AppEnvironment, which is shared app-wide.
                LastFeedPostId = returnedPost.ID;
            }

            return apiResponsePost != null;
        }

        /// <summary>
        /// Only connections with status Connected are searched. The status is sent as its numeric
        /// value, not its name.
        /// </summary>
        public async Task<List<ApiConnectionDTO>> SearchConnections(string startsWith, PagedQuery query = null)
        {
            // With no query given, PagedQuery.GetAll() is used.
            query ??= PagedQuery.GetAll();
            return await GetResponse<List<ApiConnectionDTO>>(async () => await Api.SearchConnections(startsWith, ((int)ConnectionStatus.Connected).ToString(), query.PageNumber, query.PageSize));
        }
        public async Task<ApiConnectionDTO> AddNewConnection(int profileId)
        {
            // The ConnectedUser event is published only when the server returns a connection, and
            // it carries the profile id rather than a connection id.
            ApiConnectionDTO createdConnection = await GetResponse<ApiConnectionDTO>(async () => await Api.AddNewConnection(profileId));
            if (createdConnection != null)
            {
                MessageBus.Current.SendMessage(new MessageBusEvent() { Id = profileId, Type = MessageBusEventType.ConnectedUser });
            }
            return createdConnection;
        }
        public async Task<ApiConnectionDTO> UpdateConnectionStatus(int connectionId, ConnectionStatus status)
        {
            // The status goes as "=" followed by the enum name. For ConnectionStatus.Connected the
            // value sent is "=Connected".
            var apiResponse = await GetResponse<ApiConnectionDTO>(async () => await Api.UpdateConnectionStatus(connectionId, "=" + status.ToString()));

            if (apiResponse != null && status == ConnectionStatus.Connected || status == ConnectionStatus.Deleted)
            {
                MessageBus.Current.SendMessage(new MessageBusEvent() { Type = MessageBusEventType.ConnectionCount, Description = status.ToString() });
            }

            return apiResponse;
        }

        /// <summary>
        /// Sends the status in the same "=Name" form as UpdateConnectionStatus, but publishes no
        /// message bus event.
        /// </summary>
        public async Task<ApiConnectionDTO> UpdateConnectionStatusByProfileId(int profileId, ConnectionStatus status)
        {
            return await GetResponse<ApiConnectionDTO>(async () => await Api.UpdateConnectionStatusByProfileId(profileId, "=" + status.ToString()));
        }

        /// <summary>
        /// The default page is page 0 with 20 items.
        /// </summary>
        public async Task<List<ApiProfileSummaryDTO>> GetProfileSummary(int profileId, PagedQuery query = null, string startsWith = "")
        {
            query ??= new PagedQuery(0, 20);
            return await GetResponse<List<ApiProfileSummaryDTO>>(async () => await Api.GetProfileSummary(profileId, query.PageNumber, query.PageSize, startsWith));
        }

        /// <summary>
        /// Only a successful like publishes LikedPage, with the page id. UnLikePage publishes
        /// nothing.
        /// </summary>
        public async Task<bool> LikePage(int pageId)
        {
            var liked = (await GetResponse<string>(async () => await Api.LikePage(pageId)) != null);
            if (liked)
            {
                MessageBus.Current.SendMessage(new MessageBusEvent { Id = pageId, Type = MessageBusEventType.LikedPage });
            }
            return liked;
        }

        public async Task<bool> UnLikePage(int pageId)
        {
            return (await GetResponse<string>(async () => await Api.UnLikePage(pageId)) != null);
        }
        public async Task<bool> UnlikePostComment(int commentId)
        {
            return (await GetResponse<string>(async () => await Api.UnlikePostComment(commentId)) != null);
        }

        public async Task<bool> LikePostComment(int commentId)
        {
            return (await GetResponse<string>(async () => await Api.LikePostComment(commentId)) != null);
        }
        public async Task<bool> LikePagePost(int postId)
        {
            return (await GetResponse<string>(async () => await Api.LikePagePost(postId)) != null);
        }
        public async Task<bool> UnlikePagePost(int postId)
        {
            return (await GetResponse<string>(async () => await Api.UnlikePagePost(postId)) != null);
        }
        /// <summary>
        /// Page posts use the page-post endpoints. Every other post type goes to the overload
        /// below, where only GroupPost counts as a group post; anything else is handled as a
        /// profile post.
        /// </summary>
        public async Task<bool> UpdateLikeStatusAsync(int postId, PostType postType, bool liked)
        {
            if (postType == PostType.PagePost || postType == PostType.Page)
            {
                return liked ? await LikePagePost(postId) : await UnlikePagePost(postId);
            }

            return await this.UpdateLikeStatusAsync(postId, postType == (PostType.GroupPost), liked);
        }
        /// <summary>
        /// Returns true when the server answered with a body. Group likes pass handleException
        /// false and profile likes pass true, so the two paths fail differently inside ApiCaller.
        /// </summary>
        public async Task<bool> UpdateLikeStatusAsync(int postId, bool isGroupPost, bool liked)
        {
            string postIdString = postId.ToString();
            string result = isGroupPost
                ? liked ? await GetResponse<string>(async () => await Api.LikeGroupPost(postIdString), false) : await GetResponse<string>(async () => await Api.UnlikeGroupPost(postIdString), false)
                : liked ? await GetResponse<string>(async () => await Api.LikeProfilePost(postIdString), true) : await GetResponse<string>(async () => await Api.UnlikeProfilePost(postIdString), true);

            return result != null;
        }
        public async Task<ProgressivelyLoaded<UserProfileSummaryDTO>> GetViewableWhoLikedPage(int pageId, int skip, int take)
        {
            return (await GetResponse<ProgressivelyLoaded<UserProfileSummaryDTO>>(async () => await Api.GetViewableWhoLikedPage(pageId, skip, take)));
        }

        public async Task<ProgressivelyLoaded<UserProfileSummaryDTO>> GetViewablePagePostLikes(int pagePostId, int skip, int take)
        {
            return (await GetResponse<ProgressivelyLoaded<UserProfileSummaryDTO>>(async () => await Api.GetViewablePagePostLikes(pagePostId, skip, take)));
        }

        /// <summary>
        /// On success the returned token and the user's settings are stored through SetAuthSettings
        /// before the result is returned.
        /// </summary>
        public async Task<ApiUserIdentificationDTO> LoginWithUserNameAndPassword(string userName, string password, int locationId)
        {
            var request = new ApiUserIdentificationRequestDTO
            {
                LocationID = locationId,
                Username = userName,
                Password = password,
            };

            var apiResponse = await GetResponse<ApiUserIdentificationDTO>(async () => await Api.LoginWithUserNameAndPassword(request));
            SetAuthSettings(apiResponse);

            return apiResponse;
        }

        /// <summary>
        /// Stores the session from the response the same way as the password login.
        /// </summary>
        public async Task<ApiUserIdentificationDTO> GetAuthToken(string oAuthToken, int locationId)
        {
            var apiResponse = await GetResponse<ApiUserIdentificationDTO>(async () => await Api.GetAuthToken(oAuthToken, locationId));
            SetAuthSettings(apiResponse);
            return apiResponse;
        }

        /// <summary>
        /// Also stores the session, so calling this replaces the current auth token when the
        /// response carries one.
        /// </summary>
        public async Task<ApiUserIdentificationDTO> GetUserIdentity(string oAuthToken, int locationId)
        {
            var apiResponse = await GetResponse<ApiUserIdentificationDTO>(async () => await Api.GetUserIdentity(oAuthToken, locationId));
            SetAuthSettings(apiResponse);
            return apiResponse;
        }
        /// <summary>
        /// With no query given, PagedQuery.GetAll() is used.
        /// </summary>
        public async Task<List<string>> GetGallery(int profileId, PagedQuery query = null)
        {
            query ??= PagedQuery.GetAll();
            return await GetResponse<List<string>>(async () => await Api.GetGallery(profileId, query.PageNumber, query.PageSize));
        }

        public async Task<ApiMessageDTO> SendMessage(ApiMessageUpdateDTO message)
        {
            return await GetResponse<ApiMessageDTO>(async () => await Api.SendMessage(message));
        }

        public async Task<List<ApiMessageDTO>> GetMessages(int messageThreadId, PagedQuery query)
        {
            return await GetResponse<List<ApiMessageDTO>>(async () => await Api.GetMessages(messageThreadId, query.PageNumber, query.PageSize));
        }

        /// <summary>
        /// Returns false when the call fails or the body is empty, because DeserializeObject gives
        /// default(bool) for null or "".
        /// </summary>
        public async Task<bool> CanChangeDisplayName()
        {
            var result = await GetResponse<string>(async () => await Api.CanChangeDisplayName());
            return this.DeserializeObject<bool>(result);
        }

        public async Task<InstantMessageThreadSummaryDTO> GetMessageThread(int messageThreadId, int numberOfMessages)
        {
            return await GetResponse<InstantMessageThreadSummaryDTO>(async () => await Api.GetMessageThread(messageThreadId, numberOfMessages));
        }

        public async Task<InstantMessageThreadSummaryDTO> GetOlderMessages(int messageThreadId, int oldestMessageId, int numberOfMessages)
        {
            return await GetResponse<InstantMessageThreadSummaryDTO>(async () => await Api.GetOlderMessages(messageThreadId, oldestMessageId, numberOfMessages));
        }

        /// <summary>
        /// The default page is page 0 with 20 items.
        /// </summary>
        public async Task<List<ApiMessageThreadDTO>> GetMessageThreads(PagedQuery query = null)
        {
            query = query ??= new PagedQuery(0, 20);
            return await GetResponse<List<ApiMessageThreadDTO>>(async () => await Api.GetMessageThreads(query.PageNumber, query.PageSize));
        }

        public async Task<string> GetUsageStandards()
        {
            return await GetResponse<string>(async () => await Api.GetUsageStandards());
        }

        public async Task<RegistrationFormDTO> GetRegistrationForm(int institutionId)
        {
            return await GetResponse<RegistrationFormDTO>(async () => await Api.GetRegistrationForm(institutionId));
        }

        public async Task<List<ApiSearchSummaryDTO>> QuickSearch(string query, LuceneSearchableType searchTypes)
        {
            return await GetResponse<List<ApiSearchSummaryDTO>>(async () => await Api.QuickSearch(query, ((int)searchTypes).ToString()));
        }

        /// <summary>
        /// The first argument is sent as 0 for every call.
        /// </summary>
        public async Task<List<ApiProfileSummaryDTO>> SearchAllUsers(string startsWith, PagedQuery query = null)
        {
            query ??= PagedQuery.GetAll();
            return await GetResponse<List<ApiProfileSummaryDTO>>(async () => await Api.SearchAllUsers(0, query.PageNumber, query.PageSize, startsWith));
        }

        public async Task<List<UserProfileSummaryDTO>> GetViewableUsersAttendingEvent(int eventId, int skip, int take, string startsWith = "")
        {
            return await GetResponse<List<UserProfileSummaryDTO>>(async () => await Api.GetViewableUsersAttendingEvent(eventId, skip, take, startsWith));
        }

        /// <summary>
        /// With no query given, PagedQuery.GetAll() is used.
        /// </summary>
        public async Task<List<ApiProfileSummaryDTO>> GetBlockedProfiles(PagedQuery query = null, string startsWith = "")
        {
            query ??= PagedQuery.GetAll();

            return await GetResponse<List<ApiProfileSummaryDTO>>(async () => await Api.GetBlockedProfiles(query.PageNumber, query.PageSize, startsWith));
        }

        public async Task<bool> BlockProfile(int profileId)
        {
            var result = await GetResponse<string>(async () => await Api.BlockProfile(profileId));
            return result != null;
        }

        public async Task<bool> UnblockProfile(int profileId)
        {
            return (await GetResponse<string>(async () => await Api.UnblockProfile(profileId)) != null);
        }

        public async Task<bool> RegisterForNotifications(string deviceId, MobileDeviceTypes deviceType)
        {
            var response = await GetResponse<string>(async () => await Api.RegisterForNotifications(deviceId, deviceType));
            return response != null;
        }

        public async Task<bool> RegisterForNotificationsV2(string deviceId, MobileDeviceTypes deviceType, string deviceInfo)
        {
            var response = await GetResponse<string>(async () => await Api.RegisterForNotificationsV2(deviceId, deviceType, deviceInfo));
            return response != null;
        }

        /// <summary>
        /// Returns without calling the server when deviceToken is null. Any exception is tracked
        /// and logged here, so callers never see a failure from this method.
        /// </summary>
        public async Task UnregisterForNotifications(string deviceToken, MobileDeviceTypes deviceType)
        {
            try
            {
                if (deviceToken == null) { return; }
                // The device type is sent by its enum name, unlike the register calls, which pass
                // the enum itself.
                var result = await GetResponse<string>(async () => await Api.UnregisterForNotifications(deviceToken, deviceType.ToString()));
            }
            catch (Exception apiException)
            {
                ApiErrorTracker.TrackError(apiException, nameof(UnregisterForNotifications));
                Dbg.BreakAndLog(apiException);
            }
        }

        public async Task<NotificationTotal> GetNotificationTotals()
        {
            return await GetResponse<NotificationTotal>(async () => await Api.GetNotificationTotal());
        }

        public async Task<bool> DeleteUserTask(int taskId)
        {
            return (await GetResponse<string>(async () => await Api.DeleteUserTask(taskId.ToString())) != null);
        }

        public async Task<bool> DeleteUserTaskList(int taskListId)
        {
            return (await GetResponse<string>(async () => await Api.DeleteUserTaskList(taskListId.ToString())) != null);
        }
        
        public async Task<bool> EditUserTaskList(UserTaskListDTO summary)
        {
            return (await GetResponse<string>(async () => await Api.EditUserTaskList(summary)) != null);
        }
        public async Task<UserTaskListDTO> GetUserTaskList(int listId)
        {
            return (await GetResponse<UserTaskListDTO>(async () => await Api.GetUserTaskList(listId.ToString())));
        }

        public async Task<UserTaskBoardDTO> GetBoardSummaryForGroup(int groupId)
        {
            return await GetResponse<UserTaskBoardDTO>(async () => await Api.GetBoardSummaryForGroup(groupId), handleException: false);
        }

        public async Task<UserTaskListDTO> GetUserTaskListSummary(int listId)
        {
            return await GetResponse<UserTaskListDTO>(async () => await Api.GetUserTaskListSummary(listId));
        }

        public async Task<UserTaskBoardDTO> GetBoardSummary(int boardId)
        {
            return await GetResponse<UserTaskBoardDTO>(async () => await Api.GetBoardSummary(boardId));
        }

        /// <summary>
        /// The profile id goes as its JSON text, so profile 42 is sent as "42".
        /// </summary>
        public async Task<bool> InviteUserToGroupTaskAsync(int groupId, int profileId)
        {
            var content = this.SerializeObject<int>(profileId);

            return (await GetResponse<string>(async () => await Api.InviteUserToGroupTaskAsync(groupId, profileId: content), handleException: false) != null);
        }
        public async Task<UserTaskDTO> GetUserTask(int taskId)
        {
            return await GetResponse<UserTaskDTO>(async () => await Api.GetUserTask(taskId));
        }
        public async Task<UserTaskListDTO> PutUserTaskList(UserTaskListDTO userTaskListSummary, int boardId)
        {
            return await GetResponse<UserTaskListDTO>(async () => await Api.PutUserTaskList(userTaskListSummary, boardId));
        }
        public async Task<UserTaskSummaryDTO> PutUserTask(UserTaskSummaryDTO userTaskSummary, int listId)
        {
            return await GetResponse<UserTaskSummaryDTO>(async () => await Api.PutUserTask(userTaskSummary, listId));
        }

        public async Task<bool> MoveUserTaskList(UserTaskListMoveDTO move)
        {
            return (await GetResponse<string>(async () => await Api.MoveUserTaskList(move)) != null);
        }
        public async Task<bool> EditUserTask(UserTaskDTO userTask)
        {
            return (await GetResponse<string>(async () => await Api.EditUserTask(userTask)) != null);
        }
        public async Task<List<UserTaskMemberDTO>> SuggestTaskMembers(int boardId, string searchTerm, int skip, int take)
        {
            return (await GetResponse<List<UserTaskMemberDTO>>(async () => await Api.SuggestTaskMembers(boardId, searchTerm, skip, take)));
        }

        public async Task<bool> MoveUserTask(UserTaskMoveDTO userTaskMove)
        {
            return (await GetResponse<string>(async () => await Api.MoveUserTask(userTaskMove)) != null);
        }

        public async Task<ApiGroupDTO> GetGroup(int groupId)
        {
            return await GetResponse<ApiGroupDTO>(async () => await Api.GetGroup(groupId), false);
        }

        /// <summary>
        /// SortByField.Value must hold a value. The sort order is sent by its enum name.
        /// </summary>
        public async Task<List<PostedFileDTO>> GetGroupFiles(int groupId, int skip, int take, SortOption sortOption)
        {
            return await GetResponse(async () => await Api.GetGroupFiles(groupId, skip, take, sortOption.SortByField.Value, sortOption.SortOrder.ToString()), handleException: false);
        }

        public async Task<List<PostedFileDTO>> GetGroupImages(int groupId, int skip, int take, SortOption sortOption)
        {
            return await GetResponse(async () => await Api.GetGroupImages(groupId, skip, take, sortOption.SortByField.Value, sortOption.SortOrder.ToString()), handleException: false);
        }

        /// <summary>
        /// The statuses are ORed together, starting from NotRequested. With no statuses passed,
        /// NotRequested itself is sent.
        /// </summary>
        public async Task<List<ApiGroupDTO>> GetGroups(PagedQuery query, string startsWith = "", params GroupMembershipStatus[] statuses)
        {
            var requestedStatus = statuses.Aggregate(GroupMembershipStatus.NotRequested, (thisStatus, nextStatus) => thisStatus | nextStatus);

            return await GetResponse<List<ApiGroupDTO>>(async () => await Api.GetGroups(startsWith, requestedStatus.ToString(), query.PageNumber, query.PageSize), false);
        }

        /// <summary>
        /// Returns null when the call fails or the body is empty; otherwise it returns the server's
        /// boolean.
        /// </summary>
        public async Task<bool?> JoinGroup(int groupId, string password = "")
        {
            var result = DeserializeObject<bool?>(await GetResponse<string>(async () => await Api.JoinGroup(groupId, password)));
            // JoinedGroup is published after the call whatever the result.
            MessageBus.Current.SendMessage(new MessageBusEvent { Id = groupId, Type = MessageBusEventType.JoinedGroup });
            return result;
        }

        public async Task<List<ApiProfileSummaryDTO>> GetGroupNonMembers(int groupId, PagedQuery query, string filter = "")
        {
            return await GetResponse<List<ApiProfileSummaryDTO>>(async () => await Api.GetGroupNonMembers(groupId, filter, query.PageNumber, query.PageSize), false);
        }

        public async Task<List<ApiProfileSummaryDTO>> GetGroupNonAdmins(int groupId, PagedQuery query, string filter = "")
        {
            return await GetResponse<List<ApiProfileSummaryDTO>>(async () => await Api.GetGroupNonAdmins(groupId, filter, query.PageNumber, query.PageSize), false);
        }

        /// <summary>
        /// The password is sent as a JSON string literal, so pa"ss becomes "pa\"ss" with the quotes
        /// included.
        /// </summary>
        public async Task<bool> ChangeGroupPassword(int groupId, string newPassword)
        {
            var content = this.SerializeObject<string>(newPassword);

            return (await GetResponse<string>(async () => await Api.ChangeGroupPassword(groupId, data: content), handleException: false) != null);
        }

        public async Task<bool> AddGroupAdmin(int groupId, int profileId)
        {
            var content = this.SerializeObject<int>(profileId);

            return (await GetResponse<string>(async () => await Api.AddGroupAdminToGroup(groupId, data: content), handleException: false) != null);
        }

        public async Task<bool> LeaveGroup(int groupId)
        {
            return (await GetResponse<string>(async () => await Api.LeaveGroup(groupId)) != null);
        }

        public async Task<bool> DeleteGroup(int groupId)
        {
            return (await GetResponse<string>(async () => await Api.DeleteGroup(groupId)) != null);
        }

        public async Task<bool> AcceptGroupInvite(int groupId)
        {
            return (await GetResponse<string>(async () => await Api.AcceptGroupInvite(groupId)) != null);
        }

        public async Task<bool> RejectGroupInvite(int groupId)
        {
            return (await GetResponse<string>(async () => await Api.RejectGroupInvite(groupId)) != null);
        }

        public async Task<bool> RemoveGroupMember(int groupId, int memberId)
        {
            var content = this.SerializeObject<int>(memberId);

            return (await GetResponse<string>(async () => await Api.RemoveGroupMember(groupId, data: content), handleException: false) != null);
        }
        public async Task<bool> RemoveGroupAdmin(int groupId, int memberId)
        {
            var content = this.SerializeObject<int>(memberId);

            return (await GetResponse<string>(async () => await Api.RemoveGroupAdmin(groupId, data: content), handleException: false) != null);
        }

        /// <summary>
        /// The image is sent as a JSON string, and the reply is returned without its surrounding
        /// JSON quotes.
        /// </summary>
        public async Task<string> UploadGroupPhoto(int groupId, string base64Image)
        {
            var content = this.SerializeObject<string>(base64Image);

            var result = await GetResponse<string>(async () => await Api.UploadGroupPhoto(groupId, data: content), handleException: false);

            // Trim('"') turns a reply of "abc" (quotes included) into abc. A null, empty or
            // whitespace reply is returned as it is.
            return !string.IsNullOrWhiteSpace(result) ? result.Trim('"') : result;
        }

        /// <summary>
        /// The Api method takes the paging values before the filter and group id, which is the
        /// reverse of this method's order.
        /// </summary>
        public async Task<List<ApiProfileSummaryDTO>> SearchGroupAdmins(int groupId, string filter, PagedQuery query)
        {
            return await GetResponse<List<ApiProfileSummaryDTO>>(async () => await Api.SearchGroupAdmins(query.PageNumber, query.PageSize, filter, groupId), handleException: false);
        }

        public async Task<List<ApiProfileSummaryDTO>> SearchGroupMembers(int groupId, string filter, PagedQuery query)
        {
            return await GetResponse<List<ApiProfileSummaryDTO>>(async () => await Api.SearchGroupMembers(query.PageNumber, query.PageSize, filter, groupId), handleException: false);
        }

        public async Task<ApiGroupDTO> CreateNewGroup(ApiCreateGroupDTO createGroup)
        {
            return await GetResponse<ApiGroupDTO>(async () => await Api.CreateNewGroup(createGroup));
        }

        /// <summary>
        /// Like the other group setters, the new value goes as a JSON string literal, so quotes and
        /// backslashes are escaped.
        /// </summary>
        public async Task<bool> ChangeGroupDisplayName(int groupId, string newDisplayName)
        {
            var content = this.SerializeObject<string>(newDisplayName);

            return (await GetResponse<string>(async () => await Api.UpdateGroupDisplayName(groupId, data: content), handleException: false) != null);
        }

        public async Task<bool> ChangeGroupIsReadOnly(int groupId, bool isReadOnly)
        {
            return (await GetResponse<string>(async () => await Api.UpdateGroupIsReadOnly(groupId, isReadOnly), handleException: false) != null);
        }

        public async Task<bool> ChangeGroupWebsite(int groupId, string newWebsite)
        {
            var content = this.SerializeObject<string>(newWebsite);

            return (await GetResponse<string>(async () => await Api.UpdateGroupWebsite(groupId, data: content), handleException: false) != null);
        }
        public async Task<bool> ChangeGroupWebsiteName(int groupId, string newWebsiteName)
        {
            var content = this.SerializeObject<string>(newWebsiteName);

            return (await GetResponse<string>(async () => await Api.UpdateGroupWebsiteName(groupId, data: content), handleException: false) != null);
        }

        /// <summary>
        /// Encodes Content in place on the caller's DTO, as in MakeCommentAsync. Returns true when
        /// the server sent any body back.
        /// </summary>
        public async Task<bool> MakeGroupPostAsync(ApiPostUpdateDTO post)
        {
            //we do this because we are overriding the marshalling behaviour and we need to escape the post text so we don't get just what comes
            //before an & or a "
            post.Content = HttpUtility.UrlEncode(post.Content);

            return (await GetResponse<string>(async () => await Api.MakeGroupPostAsync(post), handleException: false) != null);
        }

        /// <summary>
        /// T is inferred from Api.GetGroupPost. Failures are not handled by ApiCaller here.
        /// </summary>
        public async Task<ApiPostDTO> GetGroupPost(int groupPostId)
        {
            return await GetResponse(async () => await Api.GetGroupPost(groupPostId), handleException: false);
        }

        public async Task<bool> RemoveGroupPost(int postId)
        {
            return (await GetResponse<string>(async () => await Api.RemoveGroupPost(postId), handleException: false) != null);
        }

        public async Task<List<ApiCommentDTO>> GetGroupComments(int postId, PagedQuery query)
        {
            return (await GetResponse<List<ApiCommentDTO>>(async () => await Api.GetGroupComments(postId, query.PageNumber, query.PageSize), handleException: false));
        }
        public async Task<ApiCommentDTO> MakeGroupCommentAsync(ApiCommentUpdateDTO comment)
        {
            //we do this because we are overriding the marshalling behaviour and we need to escape the comment text so we don't get just what comes
            //before an &
            comment.Content = HttpUtility.UrlEncode(comment.Content);

            return await GetResponse<ApiCommentDTO>(async () => await Api.MakeGroupCommentAsync(comment), handleException: false);
        }

        /// <summary>
        /// The body is a JSON string, so it is deserialized to remove the quotes and escapes. A
        /// null body gives null.
        /// </summary>
        public async Task<string> GetPrivacyPolicy()
        {
            var result = await GetResponse(async () => await Api.GetPrivacyPolicy());

            return result != null ? this.DeserializeObject<string>(result) : null;
        }

        /// <summary>
        /// Unwrapped from JSON the same way as GetPrivacyPolicy.
        /// </summary>
        public async Task<string> GetPrivacyPolicyUrl()
        {
            var result = await GetResponse(async () => await Api.GetPrivacyPolicyUrl());

            return result != null ? this.DeserializeObject<string>(result) : null;
        }

        /// <summary>
        /// Stores the session from the response when the server returns a token.
        /// </summary>
        public async Task<ApiUserIdentificationDTO> AcceptTermsAndConditions(int locationId, string username, string password, bool accepted)
        {
            var apiResponse = await GetResponse<ApiUserIdentificationDTO>(async () => await Api.AcceptTermsAndConditions(locationId, username, password, accepted));
            SetAuthSettings(apiResponse);

            return apiResponse;
        }
        public async Task<ApiUserIdentificationDTO> AcceptTermsAndConditions(int institutionId, string oAuthToken, bool accepted)
        {
            var apiResponse = await GetResponse<ApiUserIdentificationDTO>(async () => await Api.AcceptTermsAndConditionsForAuth(institutionId, oAuthToken));
            SetAuthSettings(apiResponse);

            return apiResponse;
        }
        /// <summary>
        /// Refreshes the stored session and settings from the response, in the same way as a login.
        /// </summary>
        public async Task<ApiUserIdentificationDTO> AcceptTermsAndConditionsWhileLoggedIn(int confirmedTsandcsId)
        {
            var apiResponse = await GetResponse<ApiUserIdentificationDTO>(async () => await Api.AcceptTermsAndConditionsWhileLoggedIn(confirmedTsandcsId));
            SetAuthSettings(apiResponse);

            return apiResponse;
        }
        /// <summary>
        /// Downloads to imagePath and returns that same path. The Accept header asks only for
        /// images.
        /// </summary>
        public async Task<string> GetImage(Uri imageUrl, string imagePath)
        {
            using var client = GetWebClient();
            client.SetHeader(HttpRequestHeader.Accept, "image/*");
            // The match is on the whole URL text. For these hosts the Authorization header is
            // removed so the session token is not sent there.
            if (imageUrl.ToString().Contains("windows.net"))
            {
                ((WebClient)client).Headers.Remove(HttpRequestHeader.Authorization);
            }
            await client.DownloadFileTaskAsync(imageUrl, imagePath);
            return imagePath;
        }

        /// <summary>
        /// The new password is URL-encoded and prefixed with "=". For example p&amp;ss w is sent as
        /// "=p%26ss+w". The old password is passed unchanged.
        /// </summary>
        public async Task<ApiUserIdentificationDTO> ResetPassword(int locationId, string username, string oldPassword, string newPassword)
        {
            newPassword = "=" + HttpUtility.UrlEncode(newPassword);
            var apiResponse = await GetResponse<ApiUserIdentificationDTO>(async () => await Api.SetPassword(locationId, username, oldPassword, newPassword));
            SetAuthSettings(apiResponse);

            return apiResponse;
        }

        public async Task<RegistrationResponseDTO> RegisterWithPassword(RegistrationFormDTO registrationFormDto)
        {
            return await GetResponse<RegistrationResponseDTO>(async () => await Api.RegisterWithPassword(registrationFormDto));
        }

        public async Task<List<UserProfileSummaryDTO>> GetParticipants(int messageThreadId, int skip, int take)
        {
            return await GetResponse<List<UserProfileSummaryDTO>>(async () => await Api.GetParticipants(messageThreadId, skip, take));
        }

        /// <summary>
        /// The image object is serialized to JSON before it is sent.
        /// </summary>
        public async Task<InstantMessageDTO> SendImageMessage(int messageThreadId, Base64ImageFromFile messageImage)
        {
            var content = this.SerializeObject<Base64ImageFromFile>(messageImage);
            return await GetResponse<InstantMessageDTO>(async () => await Api.SendImageMessage(messageThreadId, content));
        }

        public async Task<RecipientSuggestionDTO> SuggestRecipients(string searchTerm, int skip, int take)
        {
            Dbg.Write($"SuggestRecipients {skip}/{take}");
            return await GetResponse<RecipientSuggestionDTO>(async () => await Api.SuggestRecipients(searchTerm, skip, take));
        }

        public async Task<NewThreadCreationDTO> CreateThread(NewThreadCreationRequestDTO newThreadCreationRequest)
        {
            return await GetResponse<NewThreadCreationDTO>(async () => await Api.CreateThread(newThreadCreationRequest));
        }

        public async Task<bool> ChangeMessageThreadTitle(string newTitle, int messageThreadId)
        {
            var result = await GetResponse<string>(async () => await Api.ChangeMessageThreadTitle(messageThreadId, newTitle));
            return result != null;
        }

        public async Task<bool> MessageHasBeenRead(int messageThreadId)
        {
            var result = await GetResponse<string>(async () => await Api.MessageHasBeenRead(messageThreadId));
            return result != null;
        }

        public async Task<InstantMessageDetailsDTO> GetInstantMessageDetails(int threadId, int messageId)
        {
            return await GetResponse<InstantMessageDetailsDTO>(async () => await Api.GetInstantMessageDetails(threadId, messageId));
        }

        public async Task<PageSummaryCollectionDTO> GetOwnedPages(int skip, int take, PageCategory category = PageCategory.Page)
        {
            return await GetResponse<PageSummaryCollectionDTO>(async () => await Api.GetOwnedPages(skip, take, category));
        }

        public async Task<PageSummaryCollectionDTO> GetLikedPages(int skip, int take, PageCategory category = PageCategory.Page)
        {
            return await GetResponse<PageSummaryCollectionDTO>(async () => await Api.GetLikedPages(skip, take, category));
        }

        /// <summary>
        /// The Api method takes the category before skip and take.
        /// </summary>
        public async Task<PageSummaryCollectionDTO> GetSuggestedPages(int skip, int take, PageCategory category = PageCategory.Page)
        {
            return await GetResponse<PageSummaryCollectionDTO>(async () => await Api.GetSuggestedPages(category, skip, take));
        }

        public async Task<PageTimelineDTO> GetPageTimeline(int pageId, int take = 0)
        {
            return await GetResponse<PageTimelineDTO>(async () => await Api.GetPageTimeline(pageId, take));
        }

        /// <summary>
        /// The Api method takes startFromCommentId first and postId second, unlike this method.
        /// </summary>
        public async Task<UserPagePostCommentCollectionDTO> GetPagePostComments(int postId, int? startFromCommentId, int numberOfCommentsToFetch)
        {
            return await GetResponse<UserPagePostCommentCollectionDTO>(async () => await Api.GetPagePostComments(startFromCommentId, postId, numberOfCommentsToFetch));
        }

        /// <summary>
        /// When startFromPostId is given, paging continues from that post and the id is sent as
        /// text. Otherwise the first posts of the page are requested.
        /// </summary>
        public async Task<UserPagePostCollectionDTO> GetPagePostsWithPostId(int pageId, int? startFromPostId = null, int take = 0)
        {
            if (startFromPostId.HasValue)
                return await GetResponse<UserPagePostCollectionDTO>(async () => await Api.GetPagePostsWithPostId(startFromPostId.ToString(), pageId, take));

            return await GetResponse<UserPagePostCollectionDTO>(async () => await Api.GetPagePosts(pageId, take));
        }

        public async Task<UserPagePostDetailsDTO> GetPagePostDetails(int postId)
        {
            return await GetResponse<UserPagePostDetailsDTO>(async () => await Api.GetPagePostDetails(postId));
        }

        public async Task<NewThreadCreationDTO> GetPageAdminsThread(int pageId)
        {
            return await GetResponse<NewThreadCreationDTO>(async () => await Api.GetPageAdminsThread(pageId));
        }

        public async Task<bool> EditPage(EditPageDTO editPageDto)
        {
            return (await GetResponse<string>(async () => await Api.EditPage(editPageDto)) != null);
        }

        public async Task<PageSearchResultDTO> SearchPages(string searchTerm, PageCategory category = PageCategory.Page)
        {
            return await GetResponse<PageSearchResultDTO>(async () => await Api.SearchPages(searchTerm, category));
        }

        /// <summary>
        /// Encodes Body in place on the caller's DTO, so sending the same object twice encodes it
        /// twice.
        /// </summary>
        public async Task<bool> PublishPost(int pageId, NewUserPagePostDTO newUserPagePostDto)
        {
            //we do this because we are overriding the marshalling behaviour and we need to escape the post text so we don't get just what comes
            //before an & or a "
            newUserPagePostDto.Body = HttpUtility.UrlEncode(newUserPagePostDto.Body);
            return (await GetResponse<string>(async () => await Api.PublishPost(newUserPagePostDto, pageId)) != null);
        }

        public async Task<IEnumerable<UserProfileSummaryDTO>> GetPageAdmins(int pageId)
        {
            return await GetResponse<IEnumerable<UserProfileSummaryDTO>>(async () => await Api.GetPageAdmins(pageId));
        }

        public async Task<PageSettingsDTO> GetPageSettings(int pageId)
        {
            return await GetResponse<PageSettingsDTO>(async () => await Api.GetPageSettings(pageId));
        }

        /// <summary>
        /// Encodes BodyText in place on the caller's DTO before it is sent.
        /// </summary>
        public async Task<UserPagePostCommentDTO> PostComment(int postId, NewUserPagePostCommentDTO newUserPagePostCommentDto)
        {
            //we do this because we are overriding the marshalling behaviour and we need to escape the comment text so we don't get just what comes
            //before an & or a "
            newUserPagePostCommentDto.BodyText = HttpUtility.UrlEncode(newUserPagePostCommentDto.BodyText);
            return await GetResponse<UserPagePostCommentDTO>(async () => await Api.PostComment(newUserPagePostCommentDto, postId));
        }

        public async Task<PageTimelineSummaryDTO> CreatePage(CreatePageDTO createPageDto)
        {
            return await GetResponse<PageTimelineSummaryDTO>(async () => await Api.CreatePage(createPageDto));
        }

        public async Task<UserSuggestionDTO> SuggestAllUsers(string searchTerm, int skip, int take)
        {
            return await GetResponse<UserSuggestionDTO>(async () => await Api.SuggestAllUsers(searchTerm, skip, take));
        }

        public async Task<IEnumerable<UserProfileSummaryDTO>> GetUserProfiles(IEnumerable<int> userIds)
        {
            return await GetResponse<IEnumerable<UserProfileSummaryDTO>>(async () => await Api.GetUserProfiles(userIds));
        }

        public async Task<AbuseReportingDescriptionDTO> GetPagePostCommentReportDescription(int pagePostCommentId)
        {
            return await GetResponse<AbuseReportingDescriptionDTO>(async () => await Api.GetPagePostCommentReportDescription(pagePostCommentId));
        }

        public async Task<AbuseReportingDescriptionDTO> GetGroupPostReportDescription(int groupPostId)
        {
            return await GetResponse<AbuseReportingDescriptionDTO>(async () => await Api.GetGroupPostReportDescription(groupPostId));
        }

        public async Task<AbuseReportingDescriptionDTO> GetProfilePostReportDescription(int profilePostId)
        {
            return await GetResponse<AbuseReportingDescriptionDTO>(async () => await Api.GetProfilePostReportDescription(profilePostId.ToString()));
        }

        public async Task<AbuseReportingDescriptionDTO> GetPagePostReportDescription(int pagePostId)
        {
            return await GetResponse<AbuseReportingDescriptionDTO>(async () => await Api.GetPagePostReportDescription(pagePostId));
        }

        /// <summary>
        /// The message is URL-encoded and prefixed with "=". For example "bad post" is sent as
        /// "=bad+post".
        /// </summary>
        public async Task<bool> SendReportDescription(string reportMessage, int reportedUserProfileId)
        {
            var message = "=" + WebUtility.UrlEncode(reportMessage);
            return (await GetResponse<string>(async () => await Api.SendReportDescription(reportedUserProfileId, message)) != null);
        }

        /// <summary>
        /// The message uses the same "=" plus URL-encoded form as SendReportDescription.
        /// </summary>
        public async Task<bool> ReportUser(string reportMessage, int profileToReportId, string postType, int postId)
        {
            var message = "=" + WebUtility.UrlEncode(reportMessage);
            return (await GetResponse<string>(async () => await Api.ReportUser(profileToReportId, message, postType, postId)) != null);
        }

        public async Task<OpenIdSettingsDTO> GetOpenIdSettings(int locationId)
        {
            return await GetResponse<OpenIdSettingsDTO>(async () => await Api.GetOpenIdSettings(locationId));
        }

        /// <summary>
        /// On success ConnectionCount is published with Description set to the profile id.
        /// UpdateConnectionStatus publishes the same event type with the status name in
        /// Description, so subscribers can receive either.
        /// </summary>
        public async Task<bool> RemoveConnection(int profileId)
        {
            var result = await GetResponse<string>(async () => await Api.DeleteConnection(profileId.ToString()));
            if (result != null)
            {
                MessageBus.Current.SendMessage(new MessageBusEvent() { Id = profileId, Type = MessageBusEventType.ConnectionCount, Description = profileId.ToString() });
            }

            return result != null;
        }

        public async Task<bool> DeleteMessageThread(int threadId)
        {
            return (await GetResponse<string>(async () => await Api.DeleteMessageThread(threadId.ToString())) != null);
        }

        public async Task<bool> RemoveProfilePost(int postId)
        {
            return (await GetResponse<string>(async () => await Api.DeleteProfilePost(postId.ToString())) != null);
        }

        /// <summary>
        /// Encodes Body in place on the caller's instance. The reply is read as raw text and then
        /// parsed, and a null reply gives null.
        /// </summary>
        public async Task<InstantMessageDTO> SendMessage(int messageThreadId, InstantMessageDTO instantMessage)
        {
            //we do this because we are overriding the marshalling behaviour and we need to escape the message text so we don't get just what comes
            //before an & or a "
            instantMessage.Body = HttpUtility.UrlEncode(instantMessage.Body);
            var result = await GetResponse<string>(async () => await Api.PutInstantMessageThreads(instantMessage, messageThreadId.ToString()));
            return result != null ? this.DeserializeObject<InstantMessageDTO>(result) : null;
        }

        public async Task<bool> ArchivePagePostComment(int commentId)
        {
            return (await GetResponse<string>(async () => await Api.ArchiveComment(commentId.ToString())) != null);
        }

        public async Task<bool> ArchivePagePost(int postId)
        {
            return (await GetResponse<string>(async () => await Api.ArchivePost(postId.ToString())) != null);
        }

        public async Task<bool> ArchivePage(int pageId)
        {
            return (await GetResponse<string>(async () => await Api.ArchivePage(pageId.ToString())) != null);
        }

        public async Task<EnquiriesDTO> GetEnquiries()
        {
            return (await GetResponse<EnquiriesDTO>(async () => await Api.GetEnquiries()));
        }
        public async Task<ApplicationsDTO> GetApplications()
        {
            return (await GetResponse<ApplicationsDTO>(async () => await Api.GetApplications()));
        }

        /// <summary>
        /// Returns string.Empty without calling the server when no access token can be obtained. A
        /// failed call returns null, so callers can tell the two cases apart.
        /// </summary>
        public async Task<string> GetExternalLinkUrl(string type, string parameters)
        {           
            string token = string.Empty;
            var tokenResult = await AppEnvironment.Current.AccessTokenService.GetAccessTokenAsync();
            if (tokenResult != null)
            {
                token = tokenResult.AccessToken;
                return await GetResponse<string>(async () => await Api.GetExternalLinkUrl(type, parameters, token));
            }
            return string.Empty;

        }

        public async Task<StudyRouteDTO> GetStudyRoute()
        {
            return (await GetResponse<StudyRouteDTO>(async () => await Api.GetStudyRoute()));
        }

        public async Task<StudyGoalsDTO> GetStudyGoals()
        {
            return (await GetResponse<StudyGoalsDTO>(async () => await Api.GetStudyGoals()));
        }

        public async Task<ExamsDTO> GetExams()
        {
            return (await GetResponse<ExamsDTO>(async () => await Api.GetExams()));
        }

        public async Task<TimetablesDTO> GetTimetable(DateTime start, DateTime end)
        {
            return (await GetResponse<TimetablesDTO>(async () => await Api.GetTimetable(start, end)));
        }

        /// <summary>
        /// Newtonsoft turns an int into a bare number (42 becomes "42") and a string into a quoted,
        /// escaped JSON literal.
        /// </summary>
        protected string SerializeObject<T>(T data)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// A null or empty input gives default(T): false for bool, and null for bool? or reference
        /// types.
        /// </summary>
        protected T DeserializeObject<T>(string json)
        {
            if (string.IsNullOrEmpty(json)) { return default; }
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
        /// <summary>
        /// Every wrapper goes through here. A null result is taken as failure, which is why T is
        /// limited to classes. handleException is passed on to ApiCaller unchanged.
        /// </summary>
        private static async Task<T> GetResponse<T>(Func<Task<T>> apiFunc, bool handleException = true, [CallerMemberName] string callerName = null) where T : class
        {
            try
            {
                // ConfigureAwait(false) applies only to the rest of this method. Callers that
                // await it still resume on their own context.
                return await ApiCaller.GetWithHandledExceptions(() => apiFunc?.Invoke(), handleException, callerName).ConfigureAwait(false);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Nothing is stored when the response is null or carries an empty token, so an earlier
        /// session stays in place.
        /// </summary>
        private static void SetAuthSettings(ApiUserIdentificationDTO auth)
        {
            if (auth != null && auth.MobileAuthenticationToken != Guid.Empty)
            {
                // The token is stored before the profile id and settings below.
                Environment.StoreAuthToken(auth.MobileAuthenticationToken.ToString());
                Environment.OwnerUserId = auth.ProfileID;
                // Settings are stored as strings, so the bool flags below are saved as "True" or
                // "False".
                SettingsHelper.Set(SettingKey.OwnerUserRoleID, auth.UserRoleID.ToString());
                SettingsHelper.Set(SettingKey.OwnerTsandcsId, auth.TsandcsId.ToString());
                SettingsHelper.Set(SettingKey.AuthenticationProviderCode, auth.AuthenticationProviderCode);
                SettingsHelper.Set(SettingKey.TaskBoardsEnabled, auth.TaskBoardsEnabled.ToString());
                SettingsHelper.Set(SettingKey.PagesEnabled, auth.PagesEnabled.ToString());
            }
        }

        #endregion Base Stuff
    }
}
