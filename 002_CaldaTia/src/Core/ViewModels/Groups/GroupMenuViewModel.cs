/*
 * Drives the menu page for one group. GroupId comes from the navigation parameter store.
 * LoadCommand then fetches the group, and setting Group updates the toolbar title and trims the
 * admin flag to what the user's role allows. Each menu entry is a command that opens another page,
 * passing GroupId in the parameter type that page expects. Delete asks the user first, calls the
 * API, and on success broadcasts a RemovedGroup event for other parts of the app to react to.
 */
using System;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Environment;
using StudentEngage.Models;
using DynamicData;
using System.Reactive;
using System.Threading.Tasks;
using System.Reactive.Linq;
using CaldaTia.Core.Helper;
using StudentEngage.Models.Dto.Groups;
using StudentEngage.Models.Dtos.Groups;
using Refit;
using System.Web;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Network;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Groups
{
    public class GroupMenuViewModel : ViewModelBase
    {

        public override string EmptyViewTitle => AppResources.NoMenuAvailable;

        /// <summary>
        /// Stays 0 until ReadNavigationParameter runs. LoadData and every navigation method read
        /// it, so they need the parameter to have been read first.
        /// </summary>
        [Reactive]
        public int GroupId { get; set; }

        [Reactive]
        public ApiGroupDTO Group { get; set; }

        /// <summary>
        /// Mirrors LoadCommand.IsExecuting through the subscription set up in the constructor,
        /// rather than being set by LoadData.
        /// </summary>
        [Reactive]
        public bool IsBusy { get; set; }

        /// <summary>
        /// LoadData sets this false at the start and true at the end. If an exception escapes
        /// LoadData, it stays false.
        /// </summary>
        [Reactive]
        public bool AllDataLoaded { get; set; }

        public ReactiveCommand<Unit, Unit> LoadCommand { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToGroupSettings { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToAddGroupMembers { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToViewGroupMembers { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToRemoveGroupMembers { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToAddGroupAdmins { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToRemoveGroupAdmins { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToEditMuteSettings { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToTaskBoard { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToGroupFiles { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToGroupImages { get; set; }

        public ReactiveCommand<Unit, Unit> ShowDeleteGroupAlert { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToReportGroup { get; set; }

        public GroupMenuViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;

            LoadCommand = ReactiveCommand.CreateFromTask(LoadData);
            // Only failures that escape LoadData reach this subscription, and it reacts only to a
            // Forbidden response code; any other error is left unhandled here.
            LoadCommand
                .ThrownExceptions
                .Subscribe(async exception => 
                {
                    // If the error is forbidden, show the error and go back
                    bool isForbidden = (exception as TorrarelApiException)?.Response?.ResponseCode == ResponseStatusCode.Forbidden;

                    if (isForbidden)
                    {
                        await GlobalErrorHandler.ShowErrorAsync(exception);
                        // The error is awaited first, so the page closes only after the error has
                        // been shown.
                        NavigationService.FinishCurrentAppPage();
                    }
                });

            this.WhenAnyObservable(x => x.LoadCommand.IsExecuting)
              .Subscribe(x => IsBusy = x);

            // Runs on every assignment to Group, including the initial null. Until a group
            // arrives, the title falls back to the generic menu title.
            this.WhenAnyValue(v => v.Group)
                .Subscribe(group =>
                {
                    ToolBarTitle = group?.GroupName ?? AppResources.tab_menu_title;

                    if (group != null)
                    {
                        // Narrows the server's flag in place on the DTO. For example, Admin true
                        // with CanAdminGroups false becomes false, while Admin false stays false
                        // whatever the role allows.
                        group.Admin = group.Admin && UserRoleHelper.CanAdminGroups;
                    }

                });

            NavigateToGroupSettings = ReactiveCommand.Create(() => GoToGroupSettings());

            NavigateToAddGroupMembers = ReactiveCommand.Create(() => GoToAddMembers());

            NavigateToViewGroupMembers = ReactiveCommand.Create(() => GoToViewMembers());

            NavigateToRemoveGroupMembers = ReactiveCommand.Create(() => GoToRemoveMembers());

            NavigateToAddGroupAdmins = ReactiveCommand.Create(() => GoToAddAdmins());

            NavigateToRemoveGroupAdmins = ReactiveCommand.Create(() => GoToRemoveAdmins());

            NavigateToEditMuteSettings = ReactiveCommand.Create(() => GoToEditMuteSettings());

            NavigateToTaskBoard = ReactiveCommand.Create(() => GoToTaskBoard());

            NavigateToGroupFiles = ReactiveCommand.Create(() => GoToGroupFiles());

            NavigateToGroupImages = ReactiveCommand.Create(() => GoToGroupImages());

            NavigateToReportGroup = ReactiveCommand.Create(() => GoToReportGroup());

            // Perform any critical things on the command, allow others to be handled in the page
            ShowDeleteGroupAlert = ReactiveCommand.CreateFromTask(ShowDeleteGroupAlertAsync);
        }

        /// <summary>
        /// Must be called before LoadCommand runs or any navigation command fires, because they all
        /// use GroupId.
        /// </summary>
        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var parameters = store.Get<GroupMenuNavigationParameter>();
            GroupId = parameters.GroupId;
        }

        private async Task LoadData()
        {
            AllDataLoaded = false;

            try
            {
                var group = await TorrarelApi.GetGroup(GroupId);
                // A null response keeps the previously loaded Group, so a reload never blanks the
                // page.
                Group = group ?? Group;
            }
            catch (TorrarelApiException e)
            {
                // API errors are handed to the navigation service here, and execution then
                // continues, so AllDataLoaded still becomes true.
                await NavigationService.AbortUnitOfWork(e, true);
            }

            AllDataLoaded = true;
        }

        public void GoToGroupSettings()
        {
            NavigationService.NavigateTo(AppPage.UpdateGroup,
                new UpdateGroupNavigationParameter
                {
                    GroupId = GroupId
                });
        }

        public void GoToAddMembers()
        {
            // The four member and admin entries open the same search page. Each passes its own
            // integer (2, 3, 4 or 5) to NavigateToWithResult and its own SearchType.
            NavigationService.NavigateToWithResult(AppPage.SearchGroupMembers, 2, new SearchGroupMembersNavigationParameter
            {
                GroupId = GroupId,
                SearchType = MemberSearchType.GroupMembersToAdd
            });
        }



        public void GoToViewMembers()
        {
            // Viewing members, mute settings, files and images all use
            // GroupSettingsNavigationParameter, which carries only GroupId.
            NavigationService.NavigateTo(AppPage.ViewGroupMembers,
                new GroupSettingsNavigationParameter
                {
                    GroupId = GroupId
                });
        }

        public void GoToRemoveMembers()
        {
            NavigationService.NavigateToWithResult(AppPage.SearchGroupMembers, 3, new SearchGroupMembersNavigationParameter
            {
                GroupId = GroupId,
                SearchType = MemberSearchType.GroupMembersToRemove
            });
        }

        public void GoToAddAdmins()
        {
            NavigationService.NavigateToWithResult(AppPage.SearchGroupMembers, 4, new SearchGroupMembersNavigationParameter
            {
                GroupId = GroupId,
                SearchType = MemberSearchType.GroupAdminsToAdd
            });
        }

        public void GoToRemoveAdmins()
        {
            NavigationService.NavigateToWithResult(AppPage.SearchGroupMembers, 5, new SearchGroupMembersNavigationParameter
            {
                GroupId = GroupId,
                SearchType = MemberSearchType.GroupAdminsToRemove
            });
        }

        public void GoToEditMuteSettings()
        {
            NavigationService.NavigateTo(AppPage.GroupMuteSettings,
                new GroupSettingsNavigationParameter
                {
                    GroupId = GroupId
                });
        }

        public void GoToTaskBoard()
        {
            // Analytics tracking
            AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsViewedAGroupTaskboard);

            // The analytics event is sent before navigating. The task board gets the group id as
            // TaskBoardId, with Type Group.
            NavigationService.NavigateTo(AppPage.UserTaskBoard,
                new UserTaskBoardNavigationParameter { Type = TaskBoardType.Group, TaskBoardId = GroupId });
        }

        public void GoToGroupFiles()
        {
            NavigationService.NavigateTo(AppPage.GroupFiles,
                new GroupSettingsNavigationParameter
                {
                    GroupId = GroupId
                });
        }

        public void GoToGroupImages()
        {
            NavigationService.NavigateTo(AppPage.GroupImages,
                new GroupSettingsNavigationParameter
                {
                    GroupId = GroupId
                });
        }

        public void GoToReportGroup()
        {
            // The group id is sent as the generic ReportId, and ReportType marks it as a group
            // report.
            NavigationService.NavigateTo(AppPage.Report, new ReportNavigationParameter
            {
                ReportId = GroupId,
                ReportType = AbuseReportType.Group
            });
        }


        private async Task ShowDeleteGroupAlertAsync()
        {
            // Two checks must both pass before the event is sent: the user confirms, then the API
            // reports success.
            var result = (await LangDialogService.Show(AppResources.DeleteGroup, AppResources.GroupDeleteAlertMessage,
                AppResources.Yes, AppResources.No));

            var deletePost = result == DialogResult.Positive;

            if (deletePost)
            {
                // Reuses the flag for the API's answer, so a false from DeleteGroup stops the
                // message below.
                deletePost = await TorrarelApi.DeleteGroup(GroupId);

            }

            if (deletePost)
            {
                // Other subscribers receive the group id and the RemovedGroup type. This method
                // does not leave the page itself.
                MessageBus.Current.SendMessage(new MessageBusEvent()
                {
                    Id = GroupId,
                    Type = MessageBusEventType.RemovedGroup
                });
            }
        }
    }
}
