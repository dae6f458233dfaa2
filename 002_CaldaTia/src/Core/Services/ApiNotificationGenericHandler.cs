/*
 * Routes a tapped app notification to the screen it refers to, with each concrete screen-opening
 * step left to a subclass through abstract methods. ViewNotification first drops notifications
 * that lack a target identifier when their type needs one. It then stores the notification and
 * loader callback through Initialize, so the subclass's open methods can read them. Next it picks
 * one open method by notification type and finally calls ProcessResults. The call order is
 * therefore Initialize, one open method or none, then ProcessResults.
 */
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.ViewModels.Home;
using StudentEngage.Models;
using StudentEngage.Models.Constants;

namespace CaldaTia.Core.Services;

public abstract class ApiNotificationGenericHandler : IApiNotificationHandler
{
    #region Protected Properties
    /// <summary>
    /// Set by Initialize before any open method runs, so subclasses read the current notification
    /// here rather than receiving it as an argument.
    /// </summary>
    protected Notification _notification;
    /// <summary>
    /// May be null, because ViewNotification passes through its default of null.
    /// </summary>
    protected Action<bool> _showLoader;
    #endregion

    #region Public Methods
    /// <summary>
    /// A null notification throws ArgumentNullException. A notification dropped by the target check
    /// returns before Initialize and ProcessResults, so neither hook runs for it.
    /// </summary>
    public virtual async Task ViewNotification(Notification notification, Action<bool> showLoader = null)
    {
        if (notification == null)
            throw new ArgumentNullException(nameof(notification));

        // Don't process notifications with NULL NotificationTargetId, only check those that require the target ID not being NULL
        if (notification.Body.NotificationTargetUID == Guid.Empty && notification.Body.NotificationTargetID == 0 && (NotificationTypes.ContextIdNotRequired.Contains(notification.NotifType) == false))
        {
            // Reached only when the UID is empty, the ID is 0 and the type is outside
            // ContextIdNotRequired. A nonzero ID or a non-empty UID on its own is enough to
            // continue.
            return;
        }

        // This must run before the switch, because the open methods rely on the fields it sets.
        Initialize(notification, showLoader);

        // There is no default branch, so a type not listed opens nothing but still reaches
        // ProcessResults.
        switch (notification.NotifType)
        {
            case NotificationType.GroupPostLiked:
            case NotificationType.GroupPostCommented:
            case NotificationType.TaggedInGroupPost:
            case NotificationType.GroupPostSaved:
            case NotificationType.GroupPostShared:

                OpenGroupPost();
                break;

            case NotificationType.WallPostTaggedInApprovedClaimedPost:
                OpenUserPagePost();
                break;

            case NotificationType.NetworkPost:
            case NotificationType.TaggedInNetworkPost:
            case NotificationType.NetworkPostCommented:
            case NotificationType.TaggedInClaimedPost:
            case NotificationType.ApprovedPostTagged:
            case NotificationType.CommentRepliedApproved:

                OpenProfilePost();
                break;


            case NotificationType.GroupJoinAccepted:

                OpenGroup();
                break;

            case NotificationType.NewGroupInvite:
                OpenGroupInvite();
                break;

            case NotificationType.AcceptedNetworkInvite:

                OpenProfile();
                break;
            case NotificationType.MyNetworkInviteOpenPage:

                OpenConnections();
                break;

            case NotificationType.External_Generic_Message:

                // This is the only awaited branch, so ViewNotification completes only after the
                // link task does.
                await OpenLinkAsync();
                break;

            case NotificationType.PathwayOpportunityApplicationAssigned:
            case NotificationType.PathwayOpportunityApplicationProcessed:
            case NotificationType.PathwayOpportunityApplicationDeferred:
            case NotificationType.PathwayOpportunityApplicationExpired:

                OpenApplication();
                break;

            case NotificationType.PathwayOpportunityDetails:
            case NotificationType.PathwayEnquiryDetails:

                // Pathway opportunity and enquiry details open no specific page and fall back to
                // the main tab.
                SwitchToMainTab();
                break;



            case NotificationType.TimetableCreatedUpdated:
            case NotificationType.TimetableClassCancelled:
            case NotificationType.ClassDigitalResourceAdded:

            case NotificationType.OpenTimetable:

                OpenTimeTable();
                break;




            case NotificationType.LectureCreatedUpdated:
            case NotificationType.LectureCancelled:
            case NotificationType.OpenStudyRoute:

            case NotificationType.OpenCourseworkTimeline:
            case NotificationType.CourseworkCreatedUpdated:
            case NotificationType.CourseworkRemind:
            case NotificationType.CourseworkLate:
            case NotificationType.CourseworkSubmissionDeleted:

                // Timetable-adjacent lecture and coursework types defer the choice to a runtime
                // check of study route availability.
                OpenStudyRouteOrSwitchToMainTab();
                break;


            case NotificationType.ExamsCreatedUpdated:
            case NotificationType.ExamsRemind:
            case NotificationType.OpenExams:

                OpenExams();
                break;

            case NotificationType.MyGoalsCreatedIn7Days:
            case NotificationType.MyGoalsCreatedLastDay:
            case NotificationType.MyGoalsCreatedUpdatedEvent:
            case NotificationType.MyGoalsOpen:
            case NotificationType.MyGoalsFacilitatorNoteAdded:
                OpenStudyGoals();
                break;

            // These types are matched deliberately yet open nothing, so only ProcessResults runs
            // for them.
            case NotificationType.MentorTimeEventRemind:
            case NotificationType.MentorTimeEventCreated:
                break;

            case NotificationType.SupportHubRejected:
            case NotificationType.SupportHubApproved:

                OpenSupportHubEnquiry();
                break;
        }
        // Runs on every path that passed the target check, including unmatched types.
        ProcessResults();
    }
    #endregion

    #region Public Virtual Methods




    /// <summary>
    /// An override that skips the base call must still set both fields, or the open methods will
    /// see the previous notification.
    /// </summary>
    public virtual void Initialize(Notification notification, Action<bool> showLoader)
    {
        _notification = notification;
        _showLoader = showLoader;
    }

    /// <summary>
    /// This method always has to be last method to be executed.
    /// </summary>
    public virtual void ProcessResults()
    {
    }

    #endregion

    /// <summary>
    /// Opens Study Route summary if study routes are available for the student. If not open the notifications screen
    /// </summary>
    public void OpenStudyRouteOrSwitchToMainTab()
    {
        // This is checked on every call, so the result follows current availability rather than a
        // value cached in this class.
        if (HomeViewModel.IsStudyRoutesAvailable())
        {
            OpenStudyRoute();
        }
        else
        {
            SwitchToMainTab();
        }
    }


    #region Abstract Methods
    /// <summary>
    /// Each abstract member is the subclass's way of reaching one destination; the switch above
    /// decides which one is called.
    /// </summary>
    public abstract void OpenConnections();
    public abstract Task OpenLinkAsync();
    public abstract void OpenProfile();
    public abstract void OpenProfilePost();
    public abstract void OpenGroupInvite();
    public abstract void OpenGroup();
    public abstract void OpenGroupPost();
    public abstract void OpenUserPagePost();
    public abstract void OpenApplication();
    public abstract void OpenTimeTable();
    public abstract void OpenStudyRoute();
    public abstract void OpenSupportHubEnquiry();
    public abstract void OpenStudyGoals();
    public abstract void OpenExams();
    public abstract void SwitchToMainTab();

    #endregion
}
