/*
 * Defines the shapes the mobile API passes around: a generic envelope, paged lists, feed posts and
 * comments, messages, notifications, profiles and pages. Most types only hold properties. The
 * logic sits in two places: GetHtmlDisplay, which has NotificationBody URL-decode and optionally
 * HTML-encode the parameters listed in EncodingPositions before filling them into the format
 * string, and PostContentDto, which derives a decoded copy of its body. Paged responses derive
 * from PagedResponseDto and tag their page list with PagedData.
 */
using System;
using StudentEngage.Models.General;
using StudentEngage.Models.Library;
using StudentEngage.Models.Property_Classes;
using static ZalvoVik.Domain.Contracts.Enumerations;

namespace StudentEngage.Models.MobileApi
{
    /// <summary>
    /// Result is typed as Object, so the receiver must already know what it holds; Success and
    /// Message report the outcome beside it.
    /// </summary>
    public class ApiResponseDto
    {
        public Object Result { get; set; }

        public bool Success { get; set; }
        public String Message { get; set; }
    }

    /// <summary>
    /// The four counts are plain properties with no checks, so the code that fills them must keep
    /// them consistent with each other.
    /// </summary>
    public class PagedResponseDto
    {
        public int TotalRows { get; set; }

        public int TotalPages { get; set; }

        public int PageRows { get; set; }

        public int PageNumber { get; set; }

    }

    /// <summary>
    /// Marker attribute with no members; each PagedResponseDto subclass puts it on the one list
    /// that holds the page, not on side lists such as FeedDto.SuggestedPeople or
    /// MessageThreadDto.Participants.
    /// </summary>
    public class PagedData : Attribute
    {

    }

    public class ConnectionsDto : PagedResponseDto
    {
        [PagedData]
        public System.Collections.Generic.List<ConnectionDto> Connections { get; set; }
    }

    /// <summary>
    /// Carries its own ID as well as the ProfileId inherited from BasicProfile; EdgeRoles is a
    /// single string here, but a list in ProfileDto.
    /// </summary>
    public class ConnectionDto : BasicProfile
    {
        public int ID { get; set; }
        public int MutualConnections { get; set; }
        public bool StaffMember { get; set; }
        public ConnectionStatus ConnectionStatus { get; set; }
        public String EdgeRoles { get; set; }
        public String Title { get; set; }
    }

    public class ExploreDto
    {
        public System.Collections.Generic.List<BasicGroup> SuggestedGroups { get; set; }
        public System.Collections.Generic.List<BasicPage> SuggestedPages { get; set; }
        public System.Collections.Generic.List<BasicEvent> WhatsOn { get; set; }
        public System.Collections.Generic.List<BasicThingToDo> ThingsToDo { get; set; }
        public System.Collections.Generic.List<SuggestedProfile> SuggestedPeople { get; set; }
        public System.Collections.Generic.List<BasicBenefit> Benefits { get; set; }
    }

    public class FeedDto : PagedResponseDto
    {
        [PagedData]
        public System.Collections.Generic.List<FeedPostDto> Posts { get; set; }
        public System.Collections.Generic.List<SuggestedProfile> SuggestedPeople { get; set; }
        public System.Collections.Generic.List<BasicGroup> SuggestedGroups { get; set; }
    }

    public class FeedPostDto
    {
        public int FeedPostId { get; set; }
        public PostType PostType { get; set; }
        public BasicProfile Poster { get; set; }
        public PostContentDto Content { get; set; }

        public int Likes { get; set; }
        public int Comments { get; set; }

        public DateTime Timestamp { get; set; }
        public bool LikedByUser { get; set; }
        public bool Removed { get; set; }
        public BasicProfile TimelineOwner { get; set; }
        public bool CurrentUserIsBlocked { get; set; }
        public bool PreventCommenting { get; set; }
    }

    public class PostContentDto
    {
        public String Body { get; set; }
        /// <summary>
        /// Recomputed from Body on every read and has no setter. For example, "Hi%20there+all"
        /// reads as "Hi there all", because UrlDecode turns both %20 and + into spaces.
        /// </summary>
        public string URLDecodedBody => System.Web.HttpUtility.UrlDecode(Body);

        public System.Collections.Generic.List<ZalvoVik.Domain.MobileApp.Posts.AttachedImage> AttachedImages { get; set; }
        public System.Collections.Generic.List<ZalvoVik.Domain.MobileApp.Posts.AttachedFile> AttachedFiles { get; set; }
    }

    public class PostCommentsDto : PagedResponseDto
    {
        [PagedData]
        public System.Collections.Generic.List<PostCommentDto> Comments { get; set; }

    }

    public class PostCommentDto
    {
        public int PostId { get; set; }
        public int PostCommentId { get; set; }
        public BasicProfile Poster { get; set; }
        public PostContentDto Content { get; set; }
        public int Likes { get; set; }

        public DateTime Timestamp { get; set; }
        public bool LikedByUser { get; set; }
        public bool Removed { get; set; }

        public bool CurrentUserIsBlocked { get; set; }
    }

    public class HomeDto
    {
        public BasicProfile ProfileInfo { get; set; }
        public EngagementInfo Engagement { get; set; }
        public FeatureLink SupportHub { get; set; }
        public FeatureLink MyInstitution { get; set; }

        public System.Collections.Generic.List<BasicApplication> Applications { get; set; }
        public System.Collections.Generic.List<BasicGroup> SuggestedGroups { get; set; }
        public System.Collections.Generic.List<FeatureLink> QuickLinks { get; set; }
        public General.AvailabilityDTO FeatureAvailability { get; set; }

        public PermissionsDto Permissions { get; set; }
    }

    public class BasicApplication
    {
        public double ApplicationId { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
    }

    public class FeatureLink
    {
        public string IconId { get; set; }
        public string Title { get; set; }
        public LinkType Type { get; set; }
        public string Value { get; set; }
        public string Parameters { get; set; }
        public string ResourceType { get; set; }
    }

    public class PermissionsDto
    {
        public bool CanCreatePage { get; set; }
    }

    public class MessagesDto : PagedResponseDto
    {
        [PagedData]
        public System.Collections.Generic.List<MessageThread> MessageThreads { get; set; }
    }

    /// <summary>
    /// Only Messages is tagged PagedData; ThreadId, ThreadName and Participants describe the thread
    /// as a whole.
    /// </summary>
    public class MessageThreadDto : PagedResponseDto
    {
        public int ThreadId { get; set; }
        public String ThreadName { get; set; }
        public System.Collections.Generic.List<MessageParticipant> Participants { get; set; }
        [PagedData]
        public System.Collections.Generic.List<MessageDto> Messages { get; set; }
    }

    public class MessageThread
    {
        public int ThreadId { get; set; }
        public String ThreadName { get; set; }
        public String ImageUrl { get; set; }
        public MessageDto LastMessage { get; set; }
        public System.Collections.Generic.List<MessageParticipant> Participants { get; set; }
        public bool Unread { get; set; }
    }

    /// <summary>
    /// Sender is a plain string rather than a profile, while ReadBy reuses MessageParticipant, so
    /// each reader comes with a LastAccess time.
    /// </summary>
    public class MessageDto
    {
        public String MessageBody { get; set; }
        public String Sender { get; set; }
        public DateTime Timestamp { get; set; }
        public String Status { get; set; }
        public System.Collections.Generic.List<MessageParticipant> ReadBy { get; set; }
    }

    public class MessageParticipant : BasicProfile
    {
        public DateTime LastAccess { get; set; }
    }

    public class NewMessage
    {
        public int ThreadId { get; set; }
        public String MessageBody { get; set; }
    }
    public class NewMessageThread
    {
        public String MessageBody { get; set; }
        public String ThreadName { get; set; }
        public System.Collections.Generic.List<int> ProfileIds { get; set; }
        public ZalvoVik.Domain.MobileApp.Posts.AttachedImage Image { get; set; }
    }

    public class NotificationsDto : PagedResponseDto
    {
        [PagedData]
        public System.Collections.Generic.List<Notification> Notifications { get; set; }
    }

    public class Notification
    {
        public int NotificationId { get; set; }
        public NotificationBody Body { get; set; }
        public String ImageUrl { get; set; }
        public DateTime Timestamp { get; set; }
        public bool Unread { get; set; }
        public NotificationType NotifType { get; set; }


        /// <summary>
        /// Body must be set. The method takes the processed parameters from Body and places them
        /// into MessageFormatString with String.Format. For example, format "{0} replied",
        /// parameter "A%26B" and EncodingPositions [0] give "A&amp;amp;B replied" when
        /// requiresHtmlEncode is true and "A&amp;B replied" when it is false.
        /// </summary>
        public string GetHtmlDisplay(bool requiresHtmlEncode)
        {
            var formatParams = Body.ProcessFormatStringParams(requiresHtmlEncode);
            // With no parameters or no format string, the format string itself is URL-decoded and
            // returned; the String.Format path below does not decode it.
            if (formatParams == null || formatParams.Length == 0 || String.IsNullOrEmpty(Body.MessageFormatString))
            {
                return System.Web.HttpUtility.UrlDecode(Body.MessageFormatString);
            }

            // String.Format throws FormatException if the format string names an index beyond the
            // parameter count or holds unescaped braces.
            return String.Format(Body.MessageFormatString, formatParams);
        }
    }

    public class NotificationBody
    {
        public String MessageFormatString { get; set; }
        /// <summary>
        /// The getter is private, so outside code can set the raw parameters but can read them back
        /// only through ProcessFormatStringParams.
        /// </summary>
        public String[] FormatStringParams { private get; set; }

        /// <summary>
        /// Each index listed in EncodingPositions is URL-decoded, and also HTML-encoded when
        /// requiresHtmlEncode is set; the other indices pass through unchanged. Positions [1] on
        /// ["x%20y", "x%20y"] give ["x%20y", "x y"].
        /// </summary>
        public String[] ProcessFormatStringParams(bool requiresHtmlEncode)
        {
            // When there are no parameters or no positions, the same array is returned as it is,
            // and nothing is decoded even if requiresHtmlEncode is true.
            if (FormatStringParams == null || FormatStringParams.Length == 0 || EncodingPositions == null || EncodingPositions.Length == 0) {  return FormatStringParams; }
            var processedParams = new System.Collections.Generic.List<string>();

            for (int i = 0; i < FormatStringParams.Length; i++)
            {
                var param = FormatStringParams[i];

                // Each parameter does a linear search of the positions; a position outside the
                // array is never matched, and a duplicate has no extra effect.
                if (System.Linq.Enumerable.Contains(EncodingPositions, i))
                {
                    param = System.Web.HttpUtility.UrlDecode(FormatStringParams[i]);

                    if (requiresHtmlEncode)
                    {
                        // Encoding comes after decoding, so "%3Cb%3E" becomes "<b>" and then
                        // "&lt;b&gt;".
                        param = System.Web.HttpUtility.HtmlEncode(param);
                    }
                }
                processedParams.Add(param);
            }

            return processedParams.ToArray();
        }

        public int[] EncodingPositions { get; set; }
        public int NotificationTargetID { get; set; }
        /// <summary>
        /// The target when it is known by a Guid (such as a support enquiry); Guid.Empty otherwise.
        /// </summary>
        public Guid NotificationTargetUID { get; set; }
    }

    public class PageInfoDto
    {
        public int PageId { get; set; }
        public String PageName { get; set; }
        public int NumLikes { get; set; }
        public String Information { get; set; }
        public String OpeningHours { get; set; }
        public String Website { get; set; }
        public String WebsiteName { get; set; }
        public String Location { get; set; }
        public String ImageUrl { get; set; }
        public bool IsMyPage { get; set; }
        public bool ReadOnly { get; set; }
        public bool IsLiked { get; set; }
        public String Address { get; set; }
    }

    /// <summary>
    /// Feed is the only list tagged PagedData; Hobbies, EdgeRoles and the profile fields are not
    /// part of the paging.
    /// </summary>
    public class ProfileDto : PagedResponseDto
    {
        public int ProfileId { get; set; }
        public String DisplayName { get; set; }
        public String ImageUrl { get; set; }
        public string UserType { get; set; }
        public ConnectionStatus ConnectionStatus { get; set; }

        public EngagementInfo Engagement { get; set; }
        public AboutInfo About { get; set; }

        [PagedData]
        public System.Collections.Generic.List<FeedPostDto> Feed { get; set; }

        public System.Collections.Generic.List<HobbyDto> Hobbies { get; set; }

        public bool CanEditName { get; set; }
        public bool Private { get; set; }
        public bool IsOnline { get; set; }
        public bool IsCollegeAccount { get; set; }
        public System.Collections.Generic.List<String> EdgeRoles { get; set; }

    }

    public class HobbyDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public bool IsSelected { get; set; }
    }

    public class HobbiesAndInterestsDto
    {
        public System.Collections.Generic.List<HobbyDto> HobbiesAndInterests { get; set; }
    }

    public class AboutInfo
    {
        public bool BioEnabled { get; set; }
        public String Bio { get; set; }
    }

    /// <summary>
    /// The counts are nullable, so a null count stays distinct from a real zero.
    /// </summary>
    public class EngagementInfo
    {
        public int? TotalConnections { get; set; }
        public int? TotalGroups { get; set; }
        public int? TotalPages { get; set; }
    }

    /// <summary>
    /// Base for ConnectionDto, MessageParticipant and SuggestedProfile; the image property is
    /// spelled ImageURL here but ImageUrl in ProfileDto and elsewhere.
    /// </summary>
    public class BasicProfile
    {
        public int ProfileId { get; set; }
        public String DisplayName { get; set; }
        public String ImageURL { get; set; }
    }

    public class SuggestedProfile : BasicProfile
    {
        public string UserType { get; set; }
        public int MutualConnections { get; set; }
    }
}
