/*
 * Collects the integer enum types used by the contract interfaces, nested in one class so callers
 * write names such as Enumerations.ConnectionStatus. Every member has an explicit number, so a
 * value's integer form does not depend on member order, while changing a number changes what an
 * integer produced earlier decodes to. Some enums carry System.ComponentModel Description
 * attributes that hold display text, read through reflection. Several are marked [Flags] and are
 * combined bitwise.
 */
using System;
using System.ComponentModel;

namespace ZalvoVik.Domain.Contracts
{
    /// <summary>
    /// Non-static class used purely as a container; it declares no members other than the nested
    /// enum types.
    /// </summary>
    public class Enumerations
    {
        public enum AttachmentType
        {
            Event = 0,
            Offer = 1
        }

        /// <summary>
        /// Each member's Description holds its label; All = 0 is also default(AuditLogActionType),
        /// the value an unassigned field holds.
        /// </summary>
        public enum AuditLogActionType
        {
            [Description("All")]
            All = 0,

            [Description("Create Event")]
            EventCreated = 1,

            [Description("Edit Event")]
            EventUpdated = 2,

            [Description("Delete Event")]
            EventDeleted = 3,

            [Description("Event Published")]
            EventPublished = 4,

            [Description("Event Unpublished")]
            EventUnpublished = 5
        }

        public enum BannerImageType
        {
            Logo = 0,
            Gym = 1,
            Bar = 2,
            Restaurant = 3
        }

        public enum CheckinStatus
        {
            CheckedIn = 0,
            CheckedOut = 1,
            InvalidLocation = 2,
            InvalidUserId = 3
        }

        /// <summary>
        /// Each member is its own bit, 1 through 64, so values combine: Requested | Pending = 5,
        /// and (status &amp; Approved) != 0 tests one bit. No member is 0, so
        /// default(ConnectionStatus) has no name and prints as "0".
        /// </summary>
        [Flags]
        public enum ConnectionStatus
        {
            Requested = 1,
            Approved = 2,
            Pending = 4,
            Rejected = 8,
            Suggested = 16,
            Blocked = 32,
            NotConnected = 64
        }

        public enum CorporationSteps
        {
            BasicInformation = 0,
            Employees = 1,
            Hotels = 2
        }

        public enum EmailComplaintTaskResponse
        {
            Success = 0,
            Failed = 1,
            NotVisiting = 2
        }

        /// <summary>
        /// None is 3, not 0, so an unassigned EventType reads as Client.
        /// </summary>
        public enum EventType
        {
            Client = 0,
            Corporate = 1,
            User = 2,
            None = 3
        }

        /// <summary>
        /// Description holds each level's display text; Anybody = 0 is the default value.
        /// </summary>
        public enum EventVisibility
        {
            [Description("Anybody Welcome")]
            Anybody = 0,

            [Description("In house guests only")]
            Guests = 1,

            [Description("Invitation only")]
            Invitation = 2
        }

        public enum GeneralReportType
        {
            TimelinePosts = 0,
            BookingSources = 1,
            ActiveVisits = 2,
            ServiceMessaging = 3
        }

        /// <summary>
        /// Bits 1, 2, 4 and 8 combine, e.g. Member | Admin = 10, and because of [Flags], ToString
        /// of 10 gives "Member, Admin".
        /// </summary>
        [Flags]
        public enum GroupMembershipStatus
        {
            Invited = 1,
            Member = 2,
            Suggested = 4,
            Admin = 8
        }

        public enum GroupSearchListType
        {
            Paged = 0,
            Selected = 1
        }

        public enum GroupSearchType
        {
            OpenGroups = 0,
            YourGroups = 1
        }

        public enum GroupType
        {
            Open = 0,
            Closed = 1
        }

        /// <summary>
        /// Numbers differ from GroupType (Open is 1 here but 0 there, Closed 2 against 1), so a
        /// plain cast between the two changes meaning: (GroupType)GroupTypeFilter.Open is
        /// GroupType.Closed.
        /// </summary>
        public enum GroupTypeFilter
        {
            All = 0,
            Open = 1,
            Closed = 2,
            Deactivated = 3
        }

        public enum ImageSize
        {
            Small = 0,
            Large = 1
        }

        public enum ItemOccurenceType
        {
            All = 0,
            Current = 1,
            Past = 2,
            Future = 3,
            Other = 4
        }

        public enum ItemStatusType
        {
            All = 0,
            Published = 1,
            Unpublished = 2
        }

        public enum ItemType
        {
            All = 0,
            Hotel = 1,
            Corporate = 2
        }

        public enum LikesPostType
        {
            Timeline = 0,
            Group = 1,
            NewsFeedPost = 2,
            EventPost = 3
        }

        public enum MessageType
        {
            Direct = 0,
            Group = 1,
            Broadcast = 2
        }

        /// <summary>
        /// ReadyToSend is 2, so the default value 0 is ProfileUnavailable.
        /// </summary>
        public enum MessageValidationStatus
        {
            ProfileUnavailable = 0,
            ValidationFailure = 1,
            ReadyToSend = 2,
            InboxFull = 3,
            SubjectValidationFailure = 4
        }

        [Flags]
        public enum MobileDeviceTypes
        {
            Android = 1,
            IOS = 2,
            Windows = 3
        }

        /// <summary>
        /// Zero-based, Jan = 0 to Dec = 11, whereas DateTime.Month runs 1 to 12, so March
        /// (DateTime.Month 3) is (Month)(3 - 1) = Mar. Descriptions hold the full month names.
        /// </summary>
        public enum Month
        {
            [Description("January")]
            Jan = 0,

            [Description("February")]
            Feb = 1,

            [Description("March")]
            Mar = 2,

            [Description("April")]
            Apr = 3,

            [Description("May")]
            May = 4,

            [Description("June")]
            Jun = 5,

            [Description("July")]
            Jul = 6,

            [Description("August")]
            Aug = 7,

            [Description("September")]
            Sep = 8,

            [Description("October")]
            Oct = 9,

            [Description("November")]
            Nov = 10,

            [Description("December")]
            Dec = 11
        }

        public enum MutualCountType
        {
            Connection = 0,
            Group = 1
        }

        public enum NewAttachmentFileType
        {
            Photo = 0,
            File = 1
        }

        public enum NewAttachmentType
        {
            ProfilePost = 0,
            GroupPost = 1,
            Message = 2
        }

        /// <summary>
        /// Numbers are explicit and not contiguous: no member has 8 or 9, and the SE_ members start
        /// at 1001 and again at 2001, so values must be mapped by number rather than by position.
        /// </summary>
        public enum NotificationType
        {
            GroupAcceptance = 0,
            PostGroupTimeline = 1,
            CommentGroupTimeline = 2,
            CommentGroupTimelineAfterYou = 3,
            LikeProfileTimelinePost = 4,
            LikeProfileTimelineComment = 5,
            LikeGroupTimelinePost = 6,
            LikeGroupTimelineComment = 7,
            PostProfileTimeline = 10,
            CommentProfileTimeline = 11,
            CommentProfileTimelineAfterYou = 12,
            ConnectionAcceptance = 13,
            PostWAMfeed = 14,
            ConnectionRequestReceived = 15,
            PostUserPageTimeline = 16,
            SE_ApplicationOffer = 1001,
            SE_ApplicationDeclined = 1002,
            SE_InterviewCreated = 1003,
            SE_UpcomingInterview = 1004,
            SE_EnrolmentConfirmed = 1005,
            SE_CourseStart = 1006,
            SE_MissedInstalment = 1007,
            SE_TimetableChange = 1008,
            SE_FirstDayEvent = 1009,
            SE_FirstDayTimetable = 1010,
            SE_MissedAttendance = 1011,
            SE_LateAttendance = 1012,
            SE_ExamEntry = 1013,
            SE_UpcomingExam = 1014,
            SE_ExamResult = 1015,
            SE_CompleteILPRequest = 1016,
            SE_CompleteILPActionRequest = 1017,
            SE_PastoralMessage = 1018,
            SE_PastoralStatus = 1019,
            SE_AssignmentDue = 1020,
            SE_ResultsReleased = 1021,
            SE_GradesReleased = 1022,
            SE_AttendanceAvailable = 1023,
            SE_WorkDue = 1024,
            SE_ILPOverdue = 1025,
            SE_Query_Updated = 2001,
            SE_Query_Closed = 2002,
        }

        /// <summary>
        /// None is 3, not 0, so an unassigned OfferType reads as Individual.
        /// </summary>
        public enum OfferType
        {
            Individual = 0,
            Client = 1,
            Corporate = 2,
            None = 3
        }

        public enum OfferVisibility
        {
            [Description("Applies to anybody")]
            Anybody = 0,

            [Description("In house guests/Users only")]
            ClientPerson = 1
        }

        /// <summary>
        /// NotSet = 0 is what an unassigned value holds, which keeps a never-filled response apart
        /// from every real outcome.
        /// </summary>
        public enum PMSResponse
        {
            NotSet = 0,
            DetailsMatched = 1,
            BookingConfirmationMismatch = 2,
            PersonalDetailsMismatch = 3,
            SystemError = 4,
            InvalidBookingDetails = 5,
            AwaitingApproval = 6
        }

        public enum PMSUpdateResponse
        {
            NotSet = 0,
            DetailsMatch = 1,
            VisitDetailsAmended = 2,
            SystemError = 3
        }

        /// <summary>
        /// NotSet = 0 is the default; Mocked is the only other member.
        /// </summary>
        public enum ProertyManagementSystem
        {
            NotSet = 0,
            Mocked = 1
        }

        public enum ProfileAuthenticationResult
        {
            Success = 0,
            Failed = 1,
            NewUserCreated = 2,
            RequiresRegistration = 3
        }

        /// <summary>
        /// Not a [Flags] type, so a value names a single result; NotAuthenticated = 0 is the
        /// default, and Authorized is 7.
        /// </summary>
        public enum ProfileAuthorizationResult
        {
            NotAuthenticated = 0,
            IsBlocked = 1,
            ReadOnly = 2,
            MustAcceptTerms = 3,
            Reset = 4,
            NoVisit = 5,
            NotAuthorizedForArea = 6,
            Authorized = 7
        }

        public enum ProfileType
        {
            Admin = 0,
            Guest = 1,
            HotelEmployee = 2,
            CorporateEmployee = 3
        }

        /// <summary>
        /// Published is 0 here but 1 in ItemStatusType, so casting PublishStatus.Published (0) to
        /// ItemStatusType gives All.
        /// </summary>
        public enum PublishStatus
        {
            Published = 0,
            Unpublished = 1
        }

        /// <summary>
        /// Bits 1 and 2 combine, so Message | Notification = 3 stands for both kinds, and ToString
        /// of 3 gives "Message, Notification".
        /// </summary>
        [Flags]
        public enum PushNotificationType
        {
            Message = 1,
            Notification = 2
        }

        public enum RedirectType
        {
            Profile = 0,
            Connection = 1
        }

        /// <summary>
        /// The week starts at Monday = 0, whereas System.DayOfWeek has Sunday = 0 and Monday = 1,
        /// so convert with (d + 6) % 7 rather than a plain cast: DayOfWeek.Sunday (0) gives 6,
        /// which is Sunday here. None = 7 lies past the seven days.
        /// </summary>
        public enum RepeatOnDay
        {
            Monday = 0,
            Tuesday = 1,
            Wednesday = 2,
            Thursday = 3,
            Friday = 4,
            Saturday = 5,
            Sunday = 6,
            None = 7
        }

        public enum ReportMessageType
        {
            Timeline = 0,
            GroupTimeLine = 1,
            GroupTimeLineComment = 2,
            ProfileTimeLine = 3,
            ProfileTimeLineComment = 4
        }

        public enum ReportType
        {
            UniqueLogin = 0,
            OfferView = 1,
            LocalServiceView = 2,
            HotelServiceView = 3
        }

        public enum ReviewType
        {
            General = 0,
            Departure = 1
        }

        public enum ServiceType
        {
            LocalArea = 0,
            Client = 1
        }

        /// <summary>
        /// Asc = 0, so an unassigned order is ascending.
        /// </summary>
        public enum SortOrder
        {
            Asc = 0,
            Desc = 1
        }

        /// <summary>
        /// Runs 1 to 5, matching the star count, so (int)StarRating.Four = 4; default(StarRating)
        /// is 0, which has no member.
        /// </summary>
        public enum StarRating
        {
            One = 1,
            Two = 2,
            Three = 3,
            Four = 4,
            Five = 5
        }

        public enum SurveyQuestionType
        {
            Arrival = 0,
            MidStay = 1
        }

        /// <summary>
        /// Success is 1, and the default 0 is EmailAlreadyRegistered. It shares names with
        /// PMSResponse but not their numbers: PersonalDetailsMismatch is 4 here and 3 there, so
        /// convert by name.
        /// </summary>
        public enum SysRegistrationResponse
        {
            EmailAlreadyRegistered = 0,
            Success = 1,
            LocationMismatch = 2,
            SystemError = 3,
            PersonalDetailsMismatch = 4,
            AwaitingApproval = 5
        }

        public enum SystemMessage
        {
            ConnectionRequestApproved = 0,
            UserLeftHotel = 1
        }

        public enum TypeOfVisit
        {
            Business = 0,
            Personal = 1
        }

        public enum UserFunctions
        {
            FrontEnd = 0,
            BackEnd = 1,
            Employee = 2,
            Corporate = 3
        }

        /// <summary>
        /// User, SuperAdmin and Admin are bits 1, 2 and 4 and combine, e.g. User | Admin = 5.
        /// </summary>
        [Flags]
        public enum UserRoles
        {
            User = 1,
            SuperAdmin = 2,
            Admin = 4,

            Staff = 10,
            CollegeAccount = 11,
            CollegePublicFeedAccount = 12
        }

        public enum VisitWith
        {
            Friends = 0,
            Family = 1,
            Couple = 2,
            Alone = 3,
            Other = 4
        }
    }
}
