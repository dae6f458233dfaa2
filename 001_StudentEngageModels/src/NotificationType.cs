/*
 * Notification kinds with fixed numeric codes, grouped in ranges: social ones from 0, SE_ ones
 * from 1001, query ones from 2001 and further student ones from 3001. Every number is set
 * explicitly, so reordering members changes nothing, but changing a number changes which member a
 * given code maps to.
 */
namespace StudentEngage.Models
{
    public enum NotificationType
    {
        /// <summary>
        /// Zero is GroupAcceptance, so an unset value reads as this type.
        /// </summary>
        GroupAcceptance = 0,
        PostGroupTimeline = 1,
        CommentGroupTimeline = 2,
        CommentGroupTimelineAfterYou = 3,
        LikeProfileTimelinePost = 4,
        LikeProfileTimelineComment = 5,
        LikeGroupTimelinePost = 6,
        LikeGroupTimelineComment = 7,
        /// <summary>
        /// Codes 8 and 9 have no member; casting either gives an unnamed value that Enum.IsDefined
        /// rejects.
        /// </summary>
        PostProfileTimeline = 10,
        CommentProfileTimeline = 11,
        CommentProfileTimelineAfterYou = 12,
        ConnectionAcceptance = 13,
        PostWAMfeed = 14,
        ConnectionRequestReceived = 15,
        PostUserPageTimeline = 16,
        GroupInvite = 17,
        /// <summary>
        /// Social notifications added after GroupInvite take 18 upwards.
        /// </summary>
        GroupPostLiked = 18,
        GroupPostCommented = 19,
        TaggedInGroupPost = 20,
        GroupPostSaved = 21,
        GroupPostShared = 22,
        WallPostTaggedInApprovedClaimedPost = 23,
        NetworkPost = 24,
        TaggedInNetworkPost = 25,
        NetworkPostCommented = 26,
        TaggedInClaimedPost = 27,
        ApprovedPostTagged = 28,
        CommentRepliedApproved = 29,
        GroupJoinAccepted = 30,
        NewGroupInvite = 31,
        AcceptedNetworkInvite = 32,
        MyNetworkInviteOpenPage = 33,
        /// <summary>
        /// Last social code. A new one needs an explicit unused number, because C# accepts
        /// duplicate enum values without error.
        /// </summary>
        External_Generic_Message = 34,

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
        /// <summary>
        /// Listed in NotificationTypes.ContextIdNotRequired.
        /// </summary>
        SE_DynamicLink = 1026,
        /// <summary>
        /// Listed with the two query codes in NotificationTypes.GuidTypeNotifications.
        /// </summary>
        SE_MyTimetableTimetableChange = 1027,

        SE_Query_Updated = 2001,
        SE_Query_Closed = 2002,
        /// <summary>
        /// Student notifications without the SE_ prefix start at 3001.
        /// </summary>
        PathwayOpportunityApplicationAssigned = 3001,
        PathwayOpportunityApplicationProcessed = 3002,
        PathwayOpportunityApplicationDeferred = 3003,
        PathwayOpportunityApplicationExpired = 3004,
        PathwayOpportunityDetails = 3005,
        PathwayEnquiryDetails = 3006,
        TimetableCreatedUpdated = 3007,
        TimetableClassCancelled = 3008,
        ClassDigitalResourceAdded = 3009,
        OpenTimetable = 3010,
        LectureCreatedUpdated = 3011,
        LectureCancelled = 3012,
        OpenStudyRoute = 3013,
        OpenCourseworkTimeline = 3014,
        CourseworkCreatedUpdated = 3015,
        CourseworkRemind = 3016,
        CourseworkLate = 3017,
        CourseworkSubmissionDeleted = 3018,
        ExamsCreatedUpdated = 3019,
        ExamsRemind = 3020,
        OpenExams = 3021,
        MyGoalsCreatedIn7Days = 3022,
        MyGoalsCreatedLastDay = 3023,
        MyGoalsCreatedUpdatedEvent = 3024,
        MyGoalsOpen = 3025,
        MyGoalsFacilitatorNoteAdded = 3026,
        MentorTimeEventRemind = 3027,
        MentorTimeEventCreated = 3028,
        SupportHubRejected = 3029,
        SupportHubApproved = 3030
    }
}
