/*
 * Compile-time string constants only, with no logic; a const's text is copied into every assembly
 * that uses it when that assembly compiles, so a changed value reaches other assemblies only after
 * they are rebuilt.
 */
namespace CaldaTia.Core.Environment;

/// <summary>
/// Names of the analytics events and of their metadata keys, and the analytics core metadata key
/// for the signed-in user's Edge roles.
/// </summary>
public static class AppConstants
{
    // Metadata keys
    public const string AnalyticsPageID = "Page ID";
    /// <summary>
    /// Renaming a constant here leaves its text, and so the recorded name, unchanged; only editing
    /// the quoted value changes it.
    /// </summary>
    public const string AnalyticsEventID = "Event ID";
    public const string EdgeRoles = "Edge Roles";

    // Events
    public const string AnalyticsApplicationLoadedFromPushNotification = "Application Loaded From Push Notification";
    /// <summary>
    /// The login outcome pair: success and cancellation have separate events rather than one event
    /// with a result key.
    /// </summary>
    public const string AnalyticsLoginSuccessful = "Login Successful";
    public const string AnalyticsLoginCancelled = "Login Cancelled";
    public const string AnalyticsLikedAPage = "Liked A Page";
    public const string AnalyticsUnlikedAPage = "Unliked A Page";
    public const string AnalyticsJoinedAnEvent = "Joined An Event";
    public const string AnalyticsLeftAnEvent = "Left An Event";
    public const string AnalyticsViewedAGroupTaskboard = "Viewed A Group Taskboard";
    public const string AnalyticsViewedHomePage = "Viewed Home Page";
    public const string AnalyticsViewedNewsfeedPage = "Viewed Newsfeed Page";
    public const string AnalyticsViewedMessagesPage = "Viewed Messages Page";
    public const string AnalyticsViewedNotificationsPage = "Viewed Notifications Page";
    public const string AnalyticsViewedExplorePage = "Viewed Explore Page";
    public const string AnalyticsViewedTasksPage = "Viewed Tasks Page";
    public const string AnalyticsViewedKeyDatesPage = "Viewed Key Dates Page";
    public const string AnalyticsViewedMyInstitutionPage = "Viewed My Institution Page";
}
