/*
 * Acts as a hand-written static service locator for the app. A static constructor builds the
 * long-lived notification centres, feature toggles, request-header container and user context
 * once. Every later static member reads from that shared state or from AppEnvironment.Current. The
 * parameterless factory methods return a new instance on every call, and several wire their
 * collaborators together, such as a service given its ordered setters or section factories.
 * Because Settings reads AppEnvironment.Current, that environment must be set up before any
 * IocCommon member is first touched, or the static constructor fails.
 */
using System.Collections.Generic;
using CaldaTia.Core.DataProviders.Pages;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Messages.Notifications;
using CaldaTia.Core.Pages.PageLikes;
using CaldaTia.Core.Pages.PageTimeline;
using CaldaTia.Core.Services.Groups.Menus;
using CaldaTia.Core.Services.Groups.Menus.Factories;
using CaldaTia.Core.Services.UserProfiles;
using CaldaTia.Core.UserTasks.Notifications;
using CaldaTia.FeatureToggling;
using CaldaTia.Shared.Groups.Menus.Factories;
using CaldaTia.Shared.Messages;
using CaldaTia.Shared.Pages.PageTimeline;
using CaldaTia.Shared.Registration;
using CaldaTia.Shared.UserSelection;
using CaldaTia.Shared.UserTasks.Lists;
using CaldaTia.Shared.UserTasks.Menus;
using CaldaTia.Shared.UserTasks.Menus.Factories;
using CaldaTia.Shared.UserTasks.Tasks;
using CaldaTia.Shared.UserTasks.Tasks.RequestSetters;
using CaldaTia.SignalR;

namespace CaldaTia.Core
{
    public class IocCommon
    {
        /// <summary>
        /// Runs once, before the first use of any static member. The order matters:
        /// RequestHeadersContainer is assigned before MessagingNotificationCenter, which takes it
        /// as an argument. Each notification centre also reads Settings here.
        /// </summary>
        static IocCommon()
        {
            TaskBoardNotificationCenter = new TaskBoardNotificationCenter(TaskBoardNotificationClient(), Settings);
            FeatureToggles =  new FeatureToggles();
            RequestHeadersContainer = new RequestHeadersContainer();
            MessagingNotificationCenter =  new MessagingNotificationCenter(new MessagingNotificationClient(), Settings, RequestHeadersContainer);
            OnlineIndicatorNotificationCenter = new OnlineIndicatorNotificationCenter(new OnlineIndicatorNotificationClient(), Settings);
            UserContext = UserContext.Instance;
        }

        public static OnlineIndicatorNotificationCenter OnlineIndicatorNotificationCenter { get; }

        /// <summary>
        /// Re-read on every access, so it follows whichever environment is current rather than
        /// caching one.
        /// </summary>
        public static TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        public static Settings.Settings Settings => AppEnvironment.Current.Settings;

        /// <summary>
        /// Expression-bodied, so each read of this property creates a fresh RegistrationService.
        /// </summary>
        public static IRegistrationService RegistrationService => new RegistrationService();
        public static UserContext UserContext { get; }

        public static RequestHeadersContainer RequestHeadersContainer { get; }
        public static MessagingNotificationCenter MessagingNotificationCenter { get; }
        public static IFeatureToggles FeatureToggles { get; }
        //
        // Messages
        //
        public static MessageThreadService MessageThreadService()
        {
            return new MessageThreadService();
        }

        //
        // Task Board
        //
        public static IUserTaskBoardMenuService UserTaskBoardMenuService()
        {
            return new UserTaskBoardMenuService();
        }

        public static IUserTaskListService UserTaskListService()
        {
            // Builds the provider chain on each call: the service gets a provider, and the
            // provider gets the list section factories.
            return new UserTaskListService(UserTaskListMenuSectionProvider());
        }

        public static IEnumerable<IUserTaskListMenuSectionFactory> UserTaskListMenuSectionFactory()
        {
            // The array order is the order passed to UserTaskListMenuSectionProvider: title first,
            // then position.
            return new IUserTaskListMenuSectionFactory[]
            {
                new UserTaskListTitleSectionFactory(),
                new UserTaskListPositionSectionFactory()
            };
        }

        private static IUserTaskListMenuSectionProvider UserTaskListMenuSectionProvider()
        {
            return new UserTaskListMenuSectionProvider(UserTaskListMenuSectionFactory());
        }

        public static TaskBoardNotificationCenter TaskBoardNotificationCenter { get; }
        /// <summary>
        /// Protected and static so the static constructor can get the client through it.
        /// </summary>
        protected static TaskBoardNotificationClient TaskBoardNotificationClient()
        {
            return new TaskBoardNotificationClient();
        }
        
        private static IEnumerable<ITaskRequestSetter> TaskRequestSetters()
        {
            // Passed as one ordered sequence to UserTaskService, so any change here alters what
            // every new task service receives.
            return new ITaskRequestSetter[]
            {
                new TaskRequestTitleSetter(),
                new TaskRequestDescriptionSetter(),
                new TaskRequestMembersOptionsSetter(),
                new TaskRequestPositionSetter(),
                new TaskRequestListSetter(),
                new TaskRequestBoardListIdsSetter(),
            };
        }

        public static IUserTaskService UserTaskService()
        {
            return new UserTaskService(TaskRequestSetters());
        }

        public static IUserTaskEditService UserTaskEditService()
        {
            return new UserTaskEditService();
        }

        public static IUserTaskMoveService UserTaskMoveService()
        {
            return new UserTaskMoveService();
        }

        // Pages

        public static OwnedPagesProvider OwnedPagesProvider()
        {
            return new OwnedPagesProvider();
        }

        public static SupportHubPagesProvider SupportHubPagesProvider()
        {
            return new SupportHubPagesProvider();
        }

        public static LikedPagesProvider LikedPagesProvider()
        {
            return new LikedPagesProvider();
        }
        
        public static SuggestedPagesProvider SuggestedPageProvider()
        {
            return new SuggestedPagesProvider();
        }
        public static IPageProvider PageProvider()
        {
            // Each provider gets its own new PageLikeSetter from the factory below.
            return new PageProvider(PageLikeSetter());
        }

        public static IPagePostLikesService PagePostLikesService()
        {
            return new PagePostLikesService();
        }

        public static IPageLikeSetter PageLikeSetter()
        {
            return new PageLikeSetter();
        }
        
        public static UserSelectionSuggester UserSelectionSuggester()
        {
            return new UserSelectionSuggester();
        }

		public static IGroupMenuSectionsProvider GetGroupMenuSectionsProvider()
		{
			// Section factories are given in this order. The workspace factory shares the single
			// FeatureToggles instance built in the static constructor.
			return new GroupMenuSectionsProvider(new IGroupMenuSectionFactory[]
			{
				new MainSectionFactory(),
				new GroupAdminsSectionFactory(),
				new GroupMembersSectionFactory(),
				new ReportGroupSectionFactory(),
				new MuteSettingsSectionFactory(),
				new GroupWorkspaceSectionFactory(FeatureToggles)
			});
		}
	}
}
