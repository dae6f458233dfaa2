/*
 * Forwards each call to the wrapped API and passes the resulting observable through one of two
 * helpers. GetResponse checks connectivity, moves notifications onto the task pool and turns any
 * failure into a TorrarelApiException. GetResponseWithCache does the same, but also stores each
 * result under a prefixed key and, for failures other than Forbidden, replays the stored copy.
 * GetResponseForException decides which ResponseStatusCode a failure gets.
 */
using Newtonsoft.Json;
using OpenGraphNet;
using Splat;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;
using Refit;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.Network;
using CaldaTia.Localization.Resources;
using System.Net;
using ReactiveUI;
using StudentEngage.Models.Dtos.Feed;
using StudentEngage.Models.Dtos.Groups;
using StudentEngage.Models.Dtos.Home;
using StudentEngage.Models.Dtos.ToDoItems;
using StudentEngage.Models.Dtos.Pages;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.UserTasks;
using StudentEngage.Models.Dto.Groups;
using StudentEngage.Models.Dtos.Institutions;
using StudentEngage.Models.Dtos.Likes;
using StudentEngage.Models.Dtos.Pages.PageTimelines;
using StudentEngage.Models.Dtos.Profile;
using StudentEngage.Models.Dtos.Events;
using StudentEngage.Models.Dtos.Posts;
using StudentEngage.Models.Dtos.Benefits;
using StudentEngage.Models.Dtos.Connections;
using LikesPostType = StudentEngage.Models.LikesPostType;
using System.Xml.Serialization;
using CaldaTia.Environment;
using CaldaTia.Network;
using CaldaTia.SignalR;

using ApiException = Refit.ApiException;

namespace CaldaTia;

/// <summary>
/// Wraps another ITorrarelApiV2 and exposes the same calls, so every request gets the connectivity
/// check and the error translation below before callers see it.
/// </summary>
public class TorrarelApiV2 : ITorrarelApiV2, IEnableLogger
{
    /// <summary>
    /// The inner implementation; each public method below calls it once and hands the observable to
    /// a helper.
    /// </summary>
    private ITorrarelApiV2 Api { get; }

    public TorrarelApiV2(ITorrarelApiV2 api)
    {
        Api = api;
    }

    public IObservable<StudentEngage.Models.Dtos.Home.HomeDTO> GetHome()
        => GetResponse(Api.GetHome());
    public IObservable<ProfileDTO> GetProfile(int profileId, int pageNumber, int numberOfRows = 20)
        => GetResponse(Api.GetProfile(profileId, pageNumber, numberOfRows));

    public IObservable<ExploreDTO?> GetExplore()
        => GetResponse(Api.GetExplore());

    public IObservable<TermsAndConditionsDTO> GetLatestTermsAndConditions()
        => GetResponse(Api.GetLatestTermsAndConditions());

    /// <summary>
    /// Cached calls put their arguments into the key, so each id or page gets its own entry, e.g.
    /// GetThingToDo(7) is stored as "TorrarelApiV2_GetThingToDo(7)".
    /// </summary>
    public IObservable<ApiToDoItemDTO> GetThingToDo(int id)
        => GetResponseWithCache($"GetThingToDo({id})", Api.GetThingToDo(id));

    public IObservable<List<ApiToDoItemPreviewDTO>> GetThingsToDo(int pageNumber, int numberOfRows)
        => GetResponseWithCache($"GetThingsToDo({pageNumber},{numberOfRows})", Api.GetThingsToDo(pageNumber, numberOfRows));

    public IObservable<List<ApiBenefitPreviewDTO>> GetBenefits(int pageNumber, int pageSize)
       => GetResponseWithCache($"Benefits({pageNumber},{pageSize})", Api.GetBenefits(pageNumber, pageSize));

    public IObservable<ApiBenefitDTO> GetBenefit(int benefitId)
        => GetResponseWithCache($"BenefitDetails({benefitId})", Api.GetBenefit(benefitId));

    public IObservable<ConnectionsDTO> GetConnections(int status, int pageNumber, int profileId, int numberOfRows, string nameFilter = null)
        => GetResponse(Api.GetConnections(status, pageNumber, profileId, numberOfRows, nameFilter));

    public IObservable<FeedDTO> GetPublicFeed(string appName, int pageNumber, int numberOfRows)
        => GetResponseWithCache($"PublicFeed({pageNumber}, {numberOfRows})", Api.GetPublicFeed(appName, pageNumber, numberOfRows));
    
    public IObservable<PageInfoDTO> GetPageDetails(int pageId, int pageNumber, int numberOfRows)
        => GetResponseWithCache($"PageDetails({pageId}, {pageNumber}, {numberOfRows})", Api.GetPageDetails(pageId, pageNumber, numberOfRows));
    
    /// <summary>
    /// pageStartDate enters the key as the current culture's default DateTime text.
    /// </summary>
    public IObservable<FeedDTO> GetUnifiedFeed(DateTime pageStartDate, int pageNumber, int numberOfRows)
        => GetResponseWithCache($"UnifiedFeed({pageStartDate}, {pageNumber}, {numberOfRows})", Api.GetUnifiedFeed(pageStartDate, pageNumber, numberOfRows));

    /// <summary>
    /// Writes such as this go through GetResponse, so their failures are never answered from the
    /// cache.
    /// </summary>
    public IObservable<PostCommentDTO> PostFeedComment(int postId, PostToFeedRequestDTO request)
        => GetResponse(Api.PostFeedComment(postId, request));
    
    public IObservable<ApiGroupDTO> GetGroup(int id, int pageNumber = 0, int numberOfRows = 20)
        => GetResponse(Api.GetGroup(id, pageNumber, numberOfRows));

    public IObservable<MuteSettingsDTO?> GetMuteSettings(int? groupId)
        => GetResponse(Api.GetMuteSettings(groupId));

    public IObservable<List<UserProfileSummaryDTO>> GetViewableGroupMembers(int groupId, int skip, int take)
        => GetResponse(Api.GetViewableGroupMembers(groupId, skip, take));

    public IObservable<Ignore> SaveGroupDescription(int groupId, string description)
        => GetResponse(Api.SaveGroupDescription(groupId, description));

    public IObservable<InstitutionDTO> GetOwnInstitution()
        => GetResponse(Api.GetOwnInstitution());
    
    public IObservable<Ignore> SetLanguagePref(string languageCode)
        => GetResponse(Api.SetLanguagePref(languageCode));

    public IObservable<Ignore> SetProfileImage(string base64Image)
        => GetResponse(Api.SetProfileImage(base64Image));
    
    public IObservable<Ignore> SetProfileDisplayName(string name)
        => GetResponse(Api.SetProfileDisplayName(name));
    
    public IObservable<ApiResponseDTO> SetBio(string bio)
        => GetResponse(Api.SetBio(bio));


    public IObservable<HobbiesAndInterestsDTO?> GetHobbiesAndInterests(int profileId)
        => GetResponse(Api.GetHobbiesAndInterests(profileId));

    public IObservable<Ignore> SetHobbiesAndInterests(List<HobbyDTO> hobbiesAndInterests)
        => GetResponse(Api.SetHobbiesAndInterests(hobbiesAndInterests));

    public IObservable<Ignore> SetProfilePrivacy(bool privacy)
        => GetResponse(Api.SetProfilePrivacy(privacy));

    public IObservable<PageSettingsDTO> GetPageSettings(int id)
        => GetResponse(Api.GetPageSettings(id));

    public IObservable<PageTimelineDTO> GetPageTimeline(int id, int take)
        => GetResponse(Api.GetPageTimeline(id, take));

    public IObservable<ProgressivelyLoaded<UserProfileSummaryDTO>> GetPagePostLikes(int pagePostId, int skip, int take)
        => GetResponse(Api.GetPagePostLikes(pagePostId, skip, take));

    public IObservable<List<ApiEventPreviewDTO>> GetEvents(int pageNumber, int pageSize)
        => GetResponseWithCache($"Events({pageNumber}, {pageSize})", Api.GetEvents(pageNumber, pageSize));

    public IObservable<Ignore> JoinEvent(int eventId)
        => GetResponse(Api.JoinEvent(eventId));

    public IObservable<Ignore> LeaveEvent(int eventId)
        => GetResponse(Api.LeaveEvent(eventId));

    public IObservable<ApiEventDTO> GetEvent(int eventId)
        => GetResponse(Api.GetEvent(eventId));

    public IObservable<IEnumerable<UserTaskMemberDTO>?> SuggestTaskMembers(int boardId, string? searchTerm, int skip, int take)
        => GetResponse(Api.SuggestTaskMembers(boardId, searchTerm, skip, take));

    public IObservable<IEnumerable<ApiLikeDTO>?> GetViewableLikes(int id, LikesPostType type, int pageNumber, int pageSize)
        => GetResponse(Api.GetViewableLikes(id, type, pageNumber, pageSize));

    public IObservable<NotificationsDTO?> GetNotifications(int pageNumber, int numberOfRows, bool markRead = true)
        => GetResponse(Api.GetNotifications(pageNumber, numberOfRows, markRead));

    public IObservable<string?> DeleteNotification(string notificationId)
        => GetResponse(Api.DeleteNotification(notificationId));

    public IObservable<string?> MarkNotificationAsRead(int notificationId)
        => GetResponse(Api.MarkNotificationAsRead(notificationId));

    public IObservable<string?> DeleteAllNotifications()
        => GetResponse(Api.DeleteAllNotifications());

    public IObservable<int> GetLatestFeedPost()
        => GetResponse(Api.GetLatestFeedPost());

    /// <summary>
    /// callerName is filled by CallerMemberName with the public method's name, e.g. "GetHome", and
    /// is used only for error tracking.
    /// </summary>
    private IObservable<T> GetResponse<T>(IObservable<T> @get, [System.Runtime.CompilerServices.CallerMemberName] string callerName = null)
    {
        // When offline, the error is shown without awaiting it. SingleOrDefaultAsync over an empty
        // sequence emits default(T) once and then completes, so subscribers get null (or 0 from
        // GetLatestFeedPost) instead of an error.
        if (!Core.Environment.AppEnvironment.Current.NetworkConnectivity.IsConnected)
        {
            _ = GlobalErrorHandler.ShowErrorAsync(NoNetworkTorrarelApiException<T>());
            return Observable.SingleOrDefaultAsync(Observable.Empty<T>());
        }

        // ObserveOn moves both values and errors onto the task pool. Catch then replaces the
        // original exception with a TorrarelApiException before it reaches subscribers.
        return @get.ObserveOn(RxApp.TaskpoolScheduler)
            .Catch<T, Exception>(ex =>
            {
                var torrarelEx = GetTorrarelException<T>(ex, callerName);
                return Observable.Throw<T>(torrarelEx);
            });
    }

    /// <summary>
    /// The class constraint lets a null result from ReadCache mean that nothing is cached for the
    /// key.
    /// </summary>
    private IObservable<T> GetResponseWithCache<T>(string key, IObservable<T> @get, [System.Runtime.CompilerServices.CallerMemberName] string callerName = null) where T : class
    {
        if (!Core.Environment.AppEnvironment.Current.NetworkConnectivity.IsConnected)
        {
            _ = GlobalErrorHandler.ShowErrorAsync(NoNetworkTorrarelApiException<T>());
            return Observable.SingleOrDefaultAsync(Observable.Empty<T>());
        }

        // The offline path has already returned by this point, so cached data is not offered when
        // there is no connection.
        key = GetCacheKey(key);

        // Each value is written on a separate task that is not awaited, so the subscriber is not
        // held up and a failed write is not reported here.
        return @get.ObserveOn(RxApp.TaskpoolScheduler)
            .Do(x => Task.Run(() => DataAccess.PutInCache(key, x)))

            .Catch<T, Exception>(ex =>
            {
                var torrarelEx = GetTorrarelException<T>(ex, callerName);

                // Forbidden is rethrown without looking at the cache, so a denied request does not
                // receive previously stored data.
                if (torrarelEx.Response.ResponseCode == ResponseStatusCode.Forbidden)
                    return Observable.Throw<T>(torrarelEx);

                // Any other failure, including cancellation, falls back to the stored value for
                // this key. The caller then gets that value and completion instead of an error,
                // and sees the error only when nothing is stored.
                var cached = DataAccess.ReadCache<T>(key);
                if(cached == null)
                    return Observable.Throw<T>(torrarelEx);
                else 
                    return Observable.Return(cached);
            });
    }

    /// <summary>
    /// Every failure is tracked under the calling method's name before it is wrapped. Callers get a
    /// TorrarelApiException carrying a ServerResponse instead of the raw Refit or task exception.
    /// </summary>
    public static TorrarelApiException GetTorrarelException<T>(Exception ex, string callerName)
    {
        var apiResponse = GetResponseForException<T>(ex);

        // The original exception, not the wrapped response, goes to the tracker, with callerName
        // naming the API method.
        ApiErrorTracker.TrackError(ex, callerName);
        return new TorrarelApiException(apiResponse);
    }

    private static void PrintError<T>(ServerResponse<T> apiResponse, string callerName)
    {
        var builder = new StringBuilder();
        builder.AppendLine(" ");
        builder.AppendLine(" ");
        builder.AppendLine("===== API Call error: ====");
        builder.AppendLine($"API {callerName}");
        builder.AppendLine($"Reason {apiResponse.ResponseCode}");
        builder.AppendLine(JsonConvert.SerializeObject(apiResponse, Formatting.Indented));
        builder.AppendLine("==========================");
        builder.AppendLine(" ");
        builder.AppendLine(" ");
        var error = builder.ToString();
        Dbg.Write(error);
    }

    /// <summary>
    /// Offline error: the code is NoNetwork, the message is the localized no-connection text, and
    /// no Exception is attached.
    /// </summary>
    public static TorrarelApiException NoNetworkTorrarelApiException<T>() => new TorrarelApiException(
            new ServerResponse<T>{ErrorMessage = AppResources.NoInternetConnection, ResponseCode = ResponseStatusCode.NoNetwork});

    private static ServerResponse<T> GetResponseForException<T>(Exception ex2)
    {
        // Arms are tried in order. TaskCanceledException comes first. For an ApiException, a body
        // starting with the marker prefix wins over the status, then 403 maps to Forbidden, 401 to
        // AuthenticationError and any other status to HttpStatusError. A null Content skips the
        // marker test and is decided by status alone. For example, a 403 whose body starts with
        // the marker becomes ErrorMessage, not Forbidden, so GetResponseWithCache would fall back
        // to the cache for it.
        return ex2 switch
        {
            TaskCanceledException => new ServerResponse<T>{ResponseCode = ResponseStatusCode.TaskCancelled},
                ApiException ex => ex.Content switch
                {
                    not null when ex.Content.StartsWith("WAMBIZ[[]]") => CreateServerResponse(),
                        _ when ex.StatusCode == HttpStatusCode.Forbidden => new ServerResponse<T>{ Exception = ex, ResponseCode = ResponseStatusCode.Forbidden, ErrorMessage = ex.Content},
                        _ when ex.StatusCode == System.Net.HttpStatusCode.Unauthorized => new ServerResponse<T> { Exception = ex, ResponseCode = ResponseStatusCode.AuthenticationError, ErrorMessage = ex.Content },
                        _ => createHttpStatusError()
                },
                _ => createException()
        };

        ServerResponse<T> createException()
        {
            // Pauses an attached debugger for exception kinds not matched above, then returns the
            // generic Exception code.
            Debugger.Break();
            return new ServerResponse<T>{Exception = ex2, ResponseCode = ResponseStatusCode.Exception};
        }


        ServerResponse<T> createHttpStatusError()
        {
            // The casts hold because this is reached only from the ApiException arm.
            return new ServerResponse<T>{Exception = (ApiException)ex2, ErrorMessage = ((ApiException)ex2).Content, ResponseCode = ResponseStatusCode.HttpStatusError};
        }

        ServerResponse<T> CreateServerResponse()
        {
            var response = ((ApiException)ex2).Content;
            // Keeps everything after the marker as the message, e.g. a body of marker plus "Name
            // required" yields ErrorMessage "Name required".
            response = response.Substring("WAMBIZ[[]]".Length, response.Length - "WAMBIZ[[]]".Length);

            var serverResponse = new ServerResponse<T>{
                Exception = (ApiException)ex2,
                ResponseCode = ResponseStatusCode.ErrorMessage,
                ErrorMessage = response,
            };

            return serverResponse;
        }
    }

    /// <summary>
    /// The prefix keeps keys written here apart from any other key in the same cache store, e.g.
    /// "Events(0, 20)" becomes "TorrarelApiV2_Events(0, 20)".
    /// </summary>
    private static string GetCacheKey(string key)
    {
        return "TorrarelApiV2_" + key;
    }
}
