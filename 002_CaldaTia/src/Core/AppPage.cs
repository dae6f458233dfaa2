/*
 * Names every screen the app can navigate to, as one flat enum with implicit integer values. Blank
 * lines and the marker comment only group members visually and do not restart or change the
 * numbering.
 */
namespace CaldaTia.Core
{
    public enum AppPage
    {
        /// <summary>
        /// Search is fixed at 0 and each later member is one more than the one before it, so
        /// NewPost is 1 and Benefits is 2. Inserting or reordering a member shifts the number of
        /// every member after it.
        /// </summary>
        Search = 0,
        NewPost,

        Benefits,
        BenefitDetails,

        Events,
		EventDetails,

        ThingToDoDetails,
        ThingsToDo,
		GoToMoodle,

	    Connections,
        Groups,
		GroupFeed,
		UpdateGroup,
        GroupMenu,
        GroupMuteSettings,
        ViewGroupMembers,
		SearchGroupMembers,
        GroupImages,
        GroupFiles,
		EditGroupInformation,

		Settings,
        Policies,
        PolicyDetail,
		Loggedout,

		SupportHub,
        Applications,
        Enquiries,
        LogEnquiry,

		CurrentUserIsBlocked,

        PageDetails,
        Pages,
		UpdatePage,
		PagePostPublish,

        PageLikes,
        StudyRoute,
        Exams,
        StudyGoals,
        Timetable,
        TimetableDetails,
        Profile,
        TorrarelFeed,

//< Core navigation >
        Home,

        /// <summary>
        /// Home, just above, and the members after it continue the same count across the section
        /// marker.
        /// </summary>
        Login,
        LoginOpenId,
        SelectInstitute,
        Registration,
        LoadInstitutions,

        Application,

        InstantMessageThread,
        InstantMessageThreadParticipants,
        NewMessage,

        ViewPost,
        Report,
        Likes,

        TermsAndCondition,
        SetPassword,

        UserTaskBoard,
        EditTaskList,
        EditTaskMenu,
        ViewTaskMembers,
        AddTaskMembers,
        RemoveTaskMembers,

        PermissionsAndInteractions,
        AddPageAdmin,
        PerformanceTest,
        LanguageChoiceLogin,
        EventAttendees,

        Tasks,

        //Support
        FAQuestions,
        SupportEnquiryDetails,
        FAQDetail,
        SelectEnquiryCategory,
        FAQCategories,
        SupportEnquiries,
        IntroScreen
    }
}
