/*
 * Drives the home screen by loading the main home data and, when edge authentication is on, a
 * second set of feature data, then exposing both as reactive properties and keyed lists. LoadAsync
 * starts both requests together, maps the main result first (which writes the cached HomeDTO), and
 * then merges the edge result into that same cached DTO. Static helpers read the cache back so
 * that other code can check feature availability without an instance. A message bus subscription
 * and several IsExecuting subscriptions keep the suggested groups and the IsBusy flag current
 * between loads.
 */
using ReactiveUI;
using System;
using System.Collections.Generic;
using ReactiveUI.Fody.Helpers;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using DynamicData.Binding;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Applications;
using StudentEngage.Models.Dtos.General;
using StudentEngage.Models.Dtos.Home;
using StudentEngage.Models.Dtos.Timetable;
using StudentEngage.Models.Property_Classes;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Localization.Resources;
using StudentEngage.Models.Dtos.Groups;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Core.ViewModels.Dto.Groups;

namespace CaldaTia.Core.ViewModels.Home
{
    public class HomeViewModel : LoadableViewModelBase<HomeDTO>
    {
        /// <summary>
        /// One cache slot shared by MapDto, MapEdgeDto and the static readers; the edge mapping
        /// only works if MapDto has already filled it.
        /// </summary>
        private const string homeCacheKey = "homePreload";

        public DynamicList<BasicGroupDtoViewModel, BasicGroup> SuggestedGroups;

        public DynamicList<BasicApplicationDtoViewModel, BasicApplication> Applications;

        public DynamicList<FeatureLinkDtoViewModel, FeatureLink> QuickLinks;

        public DynamicList<ReactiveMenuItem, ReactiveMenuItem> CourseLinks;

        public DynamicList<TimeTableDtoViewModel, TimetableDTO> TimetableEntries;

        [Reactive]
        public BasicProfileDtoViewModel ProfileInfo { get; set; }
        [Reactive]
        public EngagementDtoViewModel Engagement { get; set; }
        [Reactive]
        public FeatureLinkDtoViewModel SupportHub { get; set; }
        [Reactive]
        public FeatureLinkDtoViewModel MyInstitution { get; set; }
        [Reactive]
        public bool IsSupportHubVisible { get; private set; }
        [Reactive]
        public bool IsMyInstitutionVisible { get; private set; }
        [Reactive]
        public bool IsQuickLinksVisible { get; set; }
        [Reactive]
        public bool IsApplicationsVisible { get; set; }
        [Reactive]
        public bool IsMyEnquiriesVisible { get; set; }
        [Reactive]
        public bool IsSuggestedGroupsVisible { get; private set; }
        [Reactive]
        public bool IsCourseLinksVisible { get; private set; }
        [Reactive]
        public bool IsTimetableVisible { get; private set; }
        [Reactive]
        public bool IsFollowingVisible { get; set; }
        [Reactive]
        public bool IsApplicationProgressVisible { get; set; }
        [Reactive]
        public bool IsTasksVisible { get; set; }
        [Reactive]
        public bool IsKeyDatesVisible { get; set; }

        /// <summary>
        /// Set by PreloadViewModel just before it runs the load command.
        /// </summary>
        public bool IsViewModelPreloaded { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToProfileCommand { get; set; }
        public ReactiveCommand<Unit, Unit> NavigateToSupportHubCommand { get; }
        public ReactiveCommand<Unit, Unit> NavigateToMyCollegeCommand { get; }
        public ReactiveCommand<Unit, Unit> NavigateToConnectionsCommand { get; }
        public ReactiveCommand<Unit, Unit> NavigateMyEnquiriesCommand { get; }
        public ReactiveCommand<Unit, Unit> NavigateToTasksCommand { get; }
        public ReactiveCommand<Unit, Unit> NavigateToKeyDatesCommand { get; }
        public ReactiveCommand<Unit, Unit> NavigateToTimetableCommand { get; }
        public ReactiveCommand<Unit, Unit> NavigateToSuggestedGroupsCommand { get; }
        public ReactiveCommand<Unit, Unit> NavigateToGroupsCommand { get; }
        public ReactiveCommand<Unit, Unit> NavigateToFollowingCommand { get; set; }

        public HomeViewModel()
        {
            NavigateToTimetableCommand = CreateNavigationCommand(AppPage.Timetable);
            
            NavigateToSuggestedGroupsCommand = CreateNavigationCommand(
                AppPage.Groups,
                new GroupsNavigationParameter {
                    SelectedTab = GroupsTab.Suggested
                });
            
            NavigateToGroupsCommand = CreateNavigationCommand(
                AppPage.Groups,
                new GroupsNavigationParameter
                {
                    SelectedTab = GroupsTab.MyGroups
                });
            
            // The first lambda yields the string key; the JoinedGroup handler below removes items
            // by that same GroupId string.
            SuggestedGroups = new DynamicList<BasicGroupDtoViewModel, BasicGroup>(x => x.GroupId.ToString(), y => new BasicGroupDtoViewModel(y));

            // Applications are kept sorted by ascending ApplicationId, whatever order the service
            // returns them in.
            Applications = new DynamicList<BasicApplicationDtoViewModel, BasicApplication>(
                x => x.ApplicationId.ToString(),
                y => new BasicApplicationDtoViewModel(y),
                SortExpressionComparer<BasicApplicationDtoViewModel>.Ascending(v => v.ApplicationId));

            QuickLinks = new DynamicList<FeatureLinkDtoViewModel, FeatureLink>(x => x.Title, y => new FeatureLinkDtoViewModel(y));
            
            // Course links are already ReactiveMenuItems built by PopulateCourseLinks, so they are
            // passed through unchanged and keyed by their display text.
            CourseLinks = new DynamicList<ReactiveMenuItem, ReactiveMenuItem>(x => x.DisplayText, y => y);

            // Timetable entries get only a factory and no key selector, so they are replaced as a
            // whole by ResetAndAddRange.
            TimetableEntries = new DynamicList<TimeTableDtoViewModel, TimetableDTO>(x => new TimeTableDtoViewModel(x));
            IsQuickLinksVisible = false;

            NavigateToConnectionsCommand = CheckedCommand.Create(NavigateToConnections);

            LoadCommand = CheckedCommand.CreateFromTask(LoadAsync);
            
            // These flags come from the environment once, at construction, and no later load
            // changes them.
            IsApplicationProgressVisible = Environment.ApplicationProgressEnabled;
            IsTasksVisible = Environment.TasksEnabled;
            IsKeyDatesVisible = Environment.KeyDatesEnabled;

            // When the user joins a group elsewhere, that group is dropped from the suggestions by
            // its id string, without a reload.
            ReactiveUI.MessageBus.Current
                .Listen<MessageBusEvent>()
                .Where(x => x.Type == MessageBusEventType.JoinedGroup)
                .Subscribe(x => SuggestedGroups.Remove(x.Id.ToString()));
            
            // IsBusy follows the load command, so the screen shows busy for the whole of
            // LoadAsync, edge data included.
            this.WhenAnyObservable(x => x.LoadCommand.IsExecuting)
                .Subscribe(x => IsBusy = x);

            // Each time the quick links' loaded state changes, every link currently in the list
            // has its command's IsExecuting wired to IsBusy.
            this.WhenAnyValue(x => x.QuickLinks.IsDataLoaded)
                .Subscribe(loaded => {

                    foreach (var link in QuickLinks.Items)
                    {
                        link.NavigateToLinkCommand.IsExecuting
                            .Subscribe(x => IsBusy = x);
                    }
                });
            
            
            // Fires when MyInstitution or its command is replaced, so the busy flag also tracks
            // whichever institution link is current.
            this.WhenAnyValue(x => x.MyInstitution.NavigateToLinkCommand)
                .Subscribe(hasValue =>
                {
                    MyInstitution.NavigateToLinkCommand.IsExecuting
                        .Subscribe(x => IsBusy = x);
                });
            
            // A lambda is needed because NavigateToSupportHub has an optional parameter, and a
            // method group with one does not convert to a parameterless action.
            NavigateToSupportHubCommand = CheckedCommand.Create(() => NavigateToSupportHub());
            
            NavigateToMyCollegeCommand  = CheckedCommand.Create(NavigateToMyCollege);
           
            NavigateToProfileCommand = CheckedCommand.Create(ShowProfile);
            
            NavigateMyEnquiriesCommand =
                CheckedCommand.Create(NavigateToMyEnquiries);
            
            NavigateToTasksCommand =
                CheckedCommand.Create(NavigateToTasks);
            
            // Records the analytics event and then only shows a message dialog; no page is opened.
            NavigateToKeyDatesCommand = CheckedCommand.CreateFromTask(NavigateToKeyDates);
            NavigateToFollowingCommand = CheckedCommand.Create(NavigateToPages);
        }
        
        /// <summary>
        /// Availability is awaited first because its flags decide which loads run. Quick links
        /// always load; applications and the timetable load only when flagged. The three then run
        /// concurrently. All except the timetable fill the returned DTO, while the timetable writes
        /// straight into TimetableEntries.
        /// </summary>
        private async Task<HomeEdgeDTO> LoadEdgeDataAsync()
        {
            var data = new HomeEdgeDTO();

            var availability = await AppEnvironment.Current.EdgeDataService.GetAvailability();
            data.FeatureAvailability = availability;

            var links = LoadQuickLinksAsync(data);
            
            var applications = data.FeatureAvailability.Applications ? 
                LoadApplicationsAsync(data) 
                : Task.CompletedTask;
            
            var timetableTask = data.FeatureAvailability.Timetable ? 
                LoadTimetableEntriesAsync()
                : Task.CompletedTask;

            await Task.WhenAll(applications, timetableTask, links);

            return data;
        }
        
        /// <summary>
        /// Null conversions are dropped before splitting, so index 0 is the first valid link. With
        /// three valid links, the first becomes MyInstitution and GetRange(1, 2) gives two quick
        /// links. With one link, QuickLinks is left unset. With none, MyInstitution is null.
        /// </summary>
        private async Task LoadQuickLinksAsync(HomeEdgeDTO data)
        {
            var quickLinksResult = await AppEnvironment.Current.EngageMicroservice.GetQuickLinksAsync();

            if (quickLinksResult != null)
            {
                var list = quickLinksResult.Select(x => x.ToFeatureLink()).ToList();
                list.RemoveAll(f => f == null);
                data.MyInstitution = list.FirstOrDefault();
                if (list.Count > 1)
                {
                    data.QuickLinks = list.GetRange(1,list.Count-1);
                }
            }
        }

        private async Task LoadApplicationsAsync(HomeEdgeDTO data)
        {
            var result = new ApplicationsDTO();

            // An empty DTO and the "applications" key are passed in, and the awaited result
            // replaces the local variable.
            result = await AppEnvironment.Current.EdgeDataService.GetEdgeDataTask<ApplicationsDTO>(result, "applications", true);

            if (result != null)
            {
                // If the response has no Applications list, data.Applications becomes null, and
                // MapEdgeDto later hides the section.
                data.Applications =
                    result.Applications?.Select(a => a.ToBasicApplication()).ToList();
            }
        }
        
        private async Task LoadTimetableEntriesAsync()
        {
            // The window runs from the current moment to midnight at the end of today, so only the
            // rest of today's entries are requested.
            var timetableResponse = await AppEnvironment.Current
                .TimetableMicroservice.GetTimetableAsync(DateTime.Now, DateTime.Today.AddDays(1), true);
            
            if (timetableResponse != null)
            {
                TimetableEntries.ResetAndAddRange(timetableResponse.Timetable);
            }
        }
        
        /// <summary>
        /// Both requests are started before either is awaited, so they overlap. MapDto must run
        /// before MapEdgeDto because it caches the DTO that MapEdgeDto reads and merges into.
        /// Without edge auth, the edge task yields null and MapEdgeDto returns at once. The main
        /// result is what the base class receives.
        /// </summary>
        private async Task<HomeDTO> LoadAsync()
        {
            var torrarelApiTask = TorrarelApiV2.GetHome();
            var edgeApiTask = AppEnvironment.Current.IsEdgeAuth ? LoadEdgeDataAsync() : Task.FromResult<HomeEdgeDTO>(null);

            var result = await torrarelApiTask;
            
            MapDto(result);

            var edgeResult = await edgeApiTask;
            
            MapEdgeDto(edgeResult);
            
            return result;
        }

        private void NavigateToMyEnquiries()
        {
            NavigationService.NavigateTo(AppPage.Enquiries);
        }
        
        private void NavigateToTasks()
        {
            AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsViewedTasksPage);
            NavigationService.NavigateTo(AppPage.Tasks);
        }

        private async Task NavigateToKeyDates()
        {
            AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsViewedKeyDatesPage);
            await DialogService.ShowMessage("Key Dates", "Not Yet Implemented");
        }

        public void NavigateToTimeTableDetails(TimeTableDtoViewModel timetableEntry)
        {
            NavigationService.NavigateTo(
                AppPage.TimetableDetails,
                new TimetableNavigationParameter()
                {
                    TimetableEntry = timetableEntry
                });
        }

        /// <summary>
        /// External links run the link's own command. Internal links open the support hub page, and
        /// only that path carries the enquiry id. Any other link type does nothing.
        /// </summary>
        public void NavigateToSupportHub(int? enquiryId = null)
        {
            switch (SupportHub.Type)
            {
                case LinkType.External:
                    SupportHub.NavigateToLinkCommand.ExecuteCommand();
                    break;
                case LinkType.Internal:
                    NavigationService.NavigateTo(AppPage.SupportHub, new SupportNavigationParameter { EnquiryID = enquiryId});
                    break;
            }
        }

        /// <summary>
        /// Merges the edge fields into the cached HomeDTO, writes it back under the same key, then
        /// rebuilds the edge-driven lists and visibility flags. If nothing is cached, the edge data
        /// is discarded. Exceptions are sent to analytics instead of failing the load.
        /// </summary>
        private void MapEdgeDto(HomeEdgeDTO homeEdgeDto)
        {
            if (homeEdgeDto == null)
            {
                return;
            };

            try
            {
                var cachedDto = GetCachedDto();

                if (cachedDto == null)
                {
                    return;
                }

                cachedDto.FeatureAvailability = homeEdgeDto.FeatureAvailability;
                cachedDto.Applications = homeEdgeDto.Applications;
                cachedDto.MyInstitution = homeEdgeDto.MyInstitution;
                cachedDto.QuickLinks = homeEdgeDto.QuickLinks;

                if (cachedDto.FeatureAvailability != null)
                {
                    // SupportDesk is overwritten with whether MapDto produced a SupportHub, so
                    // IsSupportDeskAvailable reports the same thing the screen shows.
                    cachedDto.FeatureAvailability.SupportDesk = SupportHub != null;
                }

                DataAccess.PutInCache<HomeDTO>(homeCacheKey, cachedDto);

                // This replaces the MyInstitution set by MapDto with the first quick link from the
                // edge data, or with the result of CreateFromDto on null when there were no links.
                MyInstitution = FeatureLinkDtoViewModel.CreateFromDto(cachedDto.MyInstitution);

                Applications.ResetAndAddRange(cachedDto.Applications);
                // A null list gives a null count, and null > 0 is false, so the section is hidden.
                IsApplicationsVisible = cachedDto.Applications?.Count > 0;

                QuickLinks.ResetAndAddRange(cachedDto.QuickLinks);
                IsQuickLinksVisible = cachedDto.QuickLinks?.Count() > 0;

                IsMyEnquiriesVisible = cachedDto.FeatureAvailability?.Enquiries ?? false;
                IsTimetableVisible = cachedDto.FeatureAvailability?.Timetable ?? false;
                IsSupportHubVisible = SupportHub != null;
                // On the edge path the institution entry is shown only when a quick link became
                // MyInstitution.
                IsMyInstitutionVisible = MyInstitution != null;

                // A fresh AvailabilityDTO stands in when availability is missing, so
                // PopulateCourseLinks never reads from null.
                PopulateCourseLinks(cachedDto?.FeatureAvailability ?? new AvailabilityDTO());
                UpdateLocalizedText();
            }
            catch (Exception e)
            {
                AppEnvironment.Current.AnalyticsService.TrackException(e);
            }
        }

        /// <summary>
        /// Caches the DTO before mapping it, then builds the profile, engagement and link view
        /// models and the suggested groups.
        /// </summary>
        private void MapDto(HomeDTO homeDTO)
        {
            if (homeDTO == null)
            {
                return;
            }

            DataAccess.PutInCache<HomeDTO>(homeCacheKey, homeDTO);

            ProfileInfo = BasicProfileDtoViewModel.CreateFromDto(homeDTO.ProfileInfo);
            Engagement = EngagementDtoViewModel.CreateFromDto(homeDTO.Engagement);
            SupportHub = FeatureLinkDtoViewModel.CreateFromDto(homeDTO.SupportHub);
            MyInstitution = FeatureLinkDtoViewModel.CreateFromDto(homeDTO.MyInstitution);

            // At most eight suggestions are shown; Take is lazy, so the Count below enumerates it
            // again.
            var suggestedGroups = homeDTO.SuggestedGroups.Take(8);
            SuggestedGroups.ResetAndAddRange(suggestedGroups);
            // Suggestions need both the group-search permission and at least one group; zero
            // groups hides the section.
            IsSuggestedGroupsVisible = UserRoleHelper.CanSearchGroup && suggestedGroups.Count() > 0;

            IsSupportHubVisible = SupportHub != null;
            // Under edge auth the entry is shown even without a MyInstitution here, because
            // MapEdgeDto sets it and recomputes this flag afterwards.
            IsMyInstitutionVisible = AppEnvironment.Current.IsEdgeAuth || MyInstitution != null;
            
            UpdateLocalizedText();
            
            IsFollowingVisible =  UserRoleHelper.IsEnablePagesVisible;
        }

        /// <summary>
        /// Pushes the current language into each suggested group and course link; both mapping
        /// methods call it after rebuilding those lists.
        /// </summary>
        public void UpdateLocalizedText()
        {
            foreach (var group in SuggestedGroups.Items)
            {
                group.UpdateLocalizedText();
            }
            
            foreach (var link in CourseLinks.Items)
            {
                link.UpdateLocalizedText();
            }
        }

        private void NavigateToConnections()
        {
            // Opens connections for the current user's own profile id.
            NavigationService.NavigateTo(AppPage.Connections, new ConnectionsNavigationParameter { ProfileId = CurrentProfileId });
        }

        private void NavigateToMyCollege()
        {
            AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsViewedMyInstitutionPage);
            MyInstitution.NavigateToLinkCommand.ExecuteCommand();
        }

        /// <summary>
        /// Does nothing until a profile has been mapped. Otherwise it logs an elapsed-time marker
        /// and passes the name, image and id so the profile page has them straight away.
        /// </summary>
        private void ShowProfile()
        {
            if (ProfileInfo == null)
            {
                return;
            }

            Environment.PrintAppElapsedTime("START");
            NavigationService.NavigateTo(AppPage.Profile, new ProfileNavigationParameter
            {
                DisplayName = ProfileInfo.DisplayName,
                ImageUrl = ProfileInfo.ImageUrl,
                ProfileId = ProfileInfo.ProfileId,
            });
        }

        /// <summary>
        /// Opens the pages screen on the Like tab and passes along whether the user owns pages.
        /// </summary>
        private void NavigateToPages()
        {
            NavigationService.NavigateTo(AppPage.Pages, new PagesNavigationParameter
            {
                SelectedTab = PagesTab.Like,
                UserOwnsPages = Engagement.UserOwnsPages,
            });
        }

        /// <summary>
        /// Reads from the cache, not from an instance; with nothing cached, the value comes from a
        /// new AvailabilityDTO.
        /// </summary>
        public static bool IsSupportDeskAvailable()
        {
            return GetCachedAvailability().SupportDesk;
        }

        public static bool IsStudyRoutesAvailable()
        {
            return GetCachedAvailability().StudyRoutes;
        }

        /// <summary>
        /// Returns null when nothing has been cached under the home key yet.
        /// </summary>
        public static HomeDTO GetCachedDto()
        {
            return DataAccess.ReadCache<HomeDTO>(homeCacheKey);
        }

        public static AvailabilityDTO GetCachedAvailability()
        {
            return GetCachedDto()?.FeatureAvailability ?? new AvailabilityDTO();
        }

        /// <summary>
        /// Runs the same load command as the screen, so preloading fills the cache and every
        /// property exactly as a normal load does.
        /// </summary>
        public async Task PreloadViewModel()
        {
            IsViewModelPreloaded = true;
            await LoadCommand.ExecuteCommandAsync();
        }
        
        /// <summary>
        /// Adds items in a fixed order (study route, study goals, exams) and only for features that
        /// are flagged. For example, StudyRoutes and Exams both true gives two items and makes the
        /// section visible.
        /// </summary>
        public void PopulateCourseLinks(AvailabilityDTO vm)
        {
            var courseLinks = new List<ReactiveMenuItem>();
            
            if (vm.StudyRoutes)
            {
                courseLinks.Add(new ReactiveMenuItem{
                    DisplayTextResourceString = AppResources.StudyRoute,
                    Icon = "ic_trending_up",
                    Command = CreateNavigationCommand(AppPage.StudyRoute)
                });
            }
            
            if (vm.StudyGoals)
            {
                courseLinks.Add(new ReactiveMenuItem{
                    DisplayTextResourceString = AppResources.StudyGoals,
                    Icon = "ic_radio_studygoals",
                    Command = CreateNavigationCommand(AppPage.StudyGoals)
                });
            }
            
            if (vm.Exams)
            {
                courseLinks.Add(new ReactiveMenuItem{
                    DisplayTextResourceString = AppResources.Exams,
                    Icon = "graduation_menu_icon",
                    Command = CreateNavigationCommand(AppPage.Exams)
                });
            }
            
            CourseLinks.ResetAndAddRange(courseLinks);
            IsCourseLinksVisible = courseLinks.Count > 0;
        }

        /// <summary>
        /// Uses the cached institution title when it has visible text. A missing, empty or
        /// whitespace-only title falls back to the localized default.
        /// </summary>
        public static string MyCollegeText
        {
            get
            {
                var user = GetCachedDto();
                var title = user?.MyInstitution?.Title;
                
                if (!string.IsNullOrWhiteSpace(title))
                {
                    return title;
                }
                
                return AppResources.MyCollege;
            }
        }
    }
}
