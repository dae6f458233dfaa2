/*
 * Opens the screen for a tapped notification. Each override names a push context, and Open asks
 * Notifications.Target for that context's page and parameter, then navigates there. The id passed
 * along is the notification's numeric target id, except for support enquiries.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Services;

namespace CaldaTia.Droid.Infrastructure.PushNotifications
{
    /// <summary>
    /// Opens a tapped notification's target: each notification kind opens the screen of the push
    /// context that names the same target (Notifications.Target), with the notification's target id.
    /// </summary>
    public class NotificationHandler : ApiNotificationGenericHandler
    {
        public override void OpenGroupPost() => Open(PushNotificationContext.GroupPost);
        public override void OpenProfilePost() => Open(PushNotificationContext.ProfilePost);
        public override void OpenUserPagePost() => Open(PushNotificationContext.UserPagePost);
        public override void OpenGroup() => Open(PushNotificationContext.Group);
        public override void OpenGroupInvite() => Open(PushNotificationContext.GroupInvite);
        public override void OpenProfile() => Open(PushNotificationContext.Profile);
        public override void OpenConnections() => Open(PushNotificationContext.Connection);
        public override void OpenApplication() => Open(PushNotificationContext.SE_Application);
        public override void OpenTimeTable() => Open(PushNotificationContext.SE_Timetable);
        public override void OpenStudyRoute() => Open(PushNotificationContext.SE_StudyRoutes);
        public override void OpenExams() => Open(PushNotificationContext.SE_Exam);
        public override void OpenStudyGoals() => Open(PushNotificationContext.SE_StudyGoals);
        /// <summary>
        /// Enquiries are keyed by a GUID, so the UID is passed instead. Target parses it with
        /// Guid.TryParse and uses an empty GUID when parsing fails.
        /// </summary>
        public override void OpenSupportHubEnquiry() => Open(PushNotificationContext.SE_SupportHub_Enquiry, _notification.Body.NotificationTargetUID.ToString());
        /// <summary>
        /// Unknown has no case of its own in Target, so this falls to Target's default: the main
        /// screen's notifications tab.
        /// </summary>
        public override void SwitchToMainTab() => Open(PushNotificationContext.Unknown);

        /// <summary>A generic message opens the first web address in its text, if it has one.</summary>
        public override Task OpenLinkAsync()
        {
            // Splits the message text on spaces and line breaks and takes the first word that
            // parses as an absolute http or https address. Null text becomes empty and yields no
            // link.
            var link = (_notification.GetHtmlDisplay(false) ?? "").Split(' ', '\n')
                .FirstOrDefault(p => Uri.TryCreate(p, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps));
            // When no link is found, the returned task is already complete and nothing opens.
            return link == null ? Task.CompletedTask : AppEnvironment.Current.NavigationService.OpenExternalContentAsync(link);
        }

        private void Open(string context, string contextId = null)
        {
            // A null contextId falls back to the notification's numeric target id. Target parses
            // that number for the pages that take an id.
            var (page, parameter) = Notifications.Target(context, contextId ?? _notification.Body.NotificationTargetID.ToString());
            AppEnvironment.Current.NavigationService.NavigateTo(page, parameter);
        }
    }
}
