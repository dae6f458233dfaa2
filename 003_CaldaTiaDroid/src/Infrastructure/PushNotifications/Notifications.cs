using System;
using System.Threading.Tasks;
using Android.Content;
using Firebase.Iid;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.MicroServices.StudentSupport;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Applications;
using CaldaTia.Core.ViewModels.Home;
using CaldaTia.Core.ViewModels.Main;
using CaldaTia.Droid.Platform;

namespace CaldaTia.Droid.Infrastructure.PushNotifications
{
    /// <summary>
    /// Push notifications: registering this device's Firebase token with the backend, and the
    /// screen a tapped notification opens.
    /// </summary>
    public static class Notifications
    {
        /// <summary>
        /// Registers the device's token for the signed-in user. It is sent again only when the
        /// token changed (FirebaseIIDService sets UpdateFirebaseTokenRequired) or was never
        /// registered; signed out, or with no token yet, nothing is sent.
        /// </summary>
        public static async Task Register(Context context)
        {
            var environment = AppEnvironment.Current;
            if (environment == null || !environment.IsLoggedIn)
                return;

            var token = SettingsHelper.Get(SettingKey.FirebaseToken);
            if (string.IsNullOrEmpty(token))
                token = FirebaseInstanceId.Instance.Token;
            if (string.IsNullOrEmpty(token))
                return;

            var registeredToken = SettingsHelper.Get(SettingKey.PushMessageRegistration);
            if (registeredToken == token && !TorrarelApi.UpdateFirebaseTokenRequired)
                return;

            var registered = await environment.TorrarelApi.RegisterForNotificationsV2(token, MobileDeviceTypes.Android, environment.GetDeviceInfo());
            if (registered)
            {
                SettingsHelper.Set(SettingKey.FirebaseToken, token);
                SettingsHelper.Set(SettingKey.PushMessageRegistration, token);
                TorrarelApi.UpdateFirebaseTokenRequired = false;
            }
        }

        /// <summary>
        /// The screen to open for a tapped notification of the given context (the same targets as
        /// NotificationHandler's), or null when the context names no screen this app has yet.
        /// </summary>
        public static Intent CreateNavigateToIntent(Context context, string notificationContext, string notificationContextId)
        {
            if (notificationContext == PushNotificationContext.SE_DynamicLink)
                return System.Uri.TryCreate(notificationContextId, UriKind.Absolute, out var link)
                    ? new Intent(Intent.ActionView, Android.Net.Uri.Parse(link.AbsoluteUri)) : null;

            var (page, parameter) = Target(notificationContext, notificationContextId);
            var activity = NavigationService.ActivityOf(page);
            if (activity == null)
                return null;

            var intent = new Intent(context, activity);
            new NavigationParameterStore(intent).Put(parameter);
            // The main screen that is open takes the tab (OnNewIntent) rather than a second copy opening.
            if (page == AppPage.Home)
                intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);
            return intent;
        }

        /// <summary>
        /// The page and its parameter for a notification context and its id; a context without a
        /// screen of its own lands on the main screen's notifications tab.
        /// </summary>
        public static (AppPage Page, INavigationParameter Parameter) Target(string notificationContext, string contextId)
        {
            int.TryParse(contextId, out var id);
            switch (notificationContext)
            {
                case PushNotificationContext.InstantMessage:
                    return (AppPage.InstantMessageThread, new ChatThreadParameter { ThreadId = contextId, ChatType = ChatType.InstantMessage });
                case PushNotificationContext.Connection:
                    return (AppPage.Connections, new ConnectionsNavigationParameter { ProfileId = AppEnvironment.Current.OwnerUserId ?? -1, ConnectionTypeKey = ConnectionTypes.Pending });
                case PushNotificationContext.Profile:
                    return (AppPage.Profile, new ProfileNavigationParameter { ProfileId = id });
                case PushNotificationContext.ProfilePost:
                    return (AppPage.ViewPost, new PostNavigationParameter { Id = id, PostType = PostType.ProfilePost });
                case PushNotificationContext.Group:
                    return (AppPage.GroupFeed, new GroupFeedNavigationParameter { GroupId = id });
                case PushNotificationContext.GroupPost:
                    return (AppPage.ViewPost, new PostNavigationParameter { Id = id, PostType = PostType.Group });
                case PushNotificationContext.GroupInvite:
                    return (AppPage.Groups, new GroupsNavigationParameter { SelectedTab = GroupsTab.Pending });
                case PushNotificationContext.UserPage:
                    return (AppPage.PageDetails, new PageDetailsNavigationParameter { PageId = id });
                case PushNotificationContext.UserPagePost:
                    return (AppPage.ViewPost, new PostNavigationParameter { Id = id, PostType = PostType.PagePost });
                case PushNotificationContext.SE_Application:
                    return (AppPage.Applications, new ApplicationsNavigationParameter { Id = id, View = ApplicationsViewState.ShowApplication });
                case PushNotificationContext.SE_Timetable:
                    return (AppPage.Timetable, null);
                case PushNotificationContext.SE_StudyGoals:
                    return (AppPage.StudyGoals, null);
                case PushNotificationContext.SE_StudyRoutes:
                    return (AppPage.StudyRoute, null);
                case PushNotificationContext.SE_Exam:
                    return (AppPage.Exams, null);
                case PushNotificationContext.SE_SupportHub:
                    return (AppPage.SupportHub, new SupportNavigationParameter());
                case PushNotificationContext.SE_SupportHub_Enquiry:
                    return (AppPage.SupportEnquiryDetails, new EnquiryDetailNavigationParameter
                    {
                        ChatType = ChatType.SupportHubEnquiry,
                        Data = new EnquiryDetailDto { EnquiryId = Guid.TryParse(contextId, out var enquiryId) ? enquiryId : Guid.Empty },
                    });
                default:
                    return (AppPage.Home, new MainScreenNavigationParameter { ViewState = MainScreenViewState.Notifications });
            }
        }
    }
}
