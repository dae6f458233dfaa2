/*
 * Backs the Explore screen. It fetches one explore payload from the API, either through
 * LoadCommand or through PreloadViewModel, and both routes go through MapDto. MapDto caches the
 * payload and refills six id-keyed lists, each with a size cap. The visibility flags show a
 * section only when the user's role allows it and its list has items. Message-bus events remove
 * suggestions the user has just acted on, and the Navigate methods turn a tapped item into a
 * navigation parameter for its details page.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Home;
using StudentEngage.Models.Property_Classes;
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.Helper;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Explore;
using CaldaTia.Core.ViewModels.Dto.Home;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Home
{
    public class ExploreViewModel : LoadableViewModelBase<ExploreDTO>
    {
        /// <summary>
        /// Key under which MapDto stores the latest untrimmed payload in the data-access cache.
        /// </summary>
        private const string exploreCacheKey = "explorePreload";

        /// <summary>
        /// Each list is keyed by the item's id converted to a string, so the message-bus handler
        /// can remove an entry by passing the same string form of the id.
        /// </summary>
        public DynamicList<BasicGroupDtoViewModel, BasicGroup> SuggestedGroups;
        public DynamicList<SuggestedPageDtoViewModel, BasicPage> SuggestedPages;
        public DynamicList<SuggestedProfileDtoViewModel, SuggestedProfile> SuggestedPeople;
        public DynamicList<BasicEventDtoViewModel, BasicEvent> WhatsOn;
        public DynamicList<BasicThingToDoDtoViewModel, BasicThingToDo> ThingsToDo;
        public DynamicList<BasicBenefitDtoViewModel, BasicBenefit> Benefits;

        [Reactive]
        public ExploreViewState ViewState { get; set; }

        public override bool CanGoBack
        {
            // Back is handled by this view model only in the ShowSearch state, and GoBack then
            // runs NavigateToSearch.
            get { return ViewState.Equals(ExploreViewState.ShowSearch); }
        }

        public ReactiveCommand<Unit, Unit> ShowMoreSuggestedPages { get; }
        public ReactiveCommand<Unit, Unit> ShowMoreSuggestedGroups { get; }
        public ReactiveCommand<Unit, Unit> ShowMoreWhatsOn { get; }
        public ReactiveCommand<Unit, Unit> ShowMoreThingsToDo { get; }
        public ReactiveCommand<Unit, Unit> ShowMoreBenefits { get; }
        public ReactiveCommand<Unit, Unit> NavigateToSearch { get; }

        public bool HideDate => true;
        /// <summary>
        /// When Items is null the lifted comparison yields false, so a null list hides its section
        /// just as an empty one does.
        /// </summary>
        public bool IsSuggestedGroupsVisible => UserRoleHelper.CanSearchGroup && SuggestedGroups.Items?.Count > 0;
        public bool IsWhatsOnVisible => UserRoleHelper.IsEventsVisible && WhatsOn.Items?.Count > 0;
        public bool IsThingsToDoVisible => UserRoleHelper.IsThingsToDoVisible && ThingsToDo.Items?.Count > 0;
        public bool IsSuggestedPeopleVisible => SuggestedPeople.Items?.Count > 0;
        public bool IsBenefitsVisible => UserRoleHelper.IsBenefitsVisible && Benefits.Items?.Count > 0;
        public bool IsSuggestedPagesVisible => UserRoleHelper.IsEnablePagesVisible && SuggestedPages.Items?.Count > 0;

        public string SuggestedGroupsTitle => AppResources.SuggestedGroups;
        public string SuggestedPagesTitle => AppResources.SuggestedPages;
        public string WhatsOnTitle => AppResources.WhatsOnTitle;
        public string ThingsToDoTitle => AppResources.ThingsToDoTitle;
        public string PeopleYouMayKnowTitle => AppResources.PeopleYouMayKnowTitle;
        public string BenefitsTitle => AppResources.BenefitsTitle;

        /// <summary>
        /// Set at the very start of PreloadViewModel, so it reads true even when that fetch fails.
        /// </summary>
        public bool IsViewModelPreloaded { get; set; }

        public ExploreViewModel()
        {
            SuggestedGroups = new DynamicList<BasicGroupDtoViewModel, BasicGroup>(x => x.GroupId.ToString(), y => new BasicGroupDtoViewModel(y));
            SuggestedPages = new DynamicList<SuggestedPageDtoViewModel, BasicPage>(x => x.PageId.ToString(), y => new SuggestedPageDtoViewModel(y));
            SuggestedPeople = new DynamicList<SuggestedProfileDtoViewModel, SuggestedProfile>(x => x.ProfileId.ToString(), y => new SuggestedProfileDtoViewModel(y));
            WhatsOn = new DynamicList<BasicEventDtoViewModel, BasicEvent>(x => x.EventId.ToString(), y => new BasicEventDtoViewModel(y));
            ThingsToDo = new DynamicList<BasicThingToDoDtoViewModel, BasicThingToDo>(x => x.ThingToDoId.ToString(), y => new BasicThingToDoDtoViewModel(y));
            Benefits = new DynamicList<BasicBenefitDtoViewModel, BasicBenefit>(x => x.BenefitId.ToString(), y => new BasicBenefitDtoViewModel(y));

            // Pages and Groups open on their Suggested tab; Events, ThingsToDo and Benefits get a
            // null parameter and open with their own defaults.
            ShowMoreSuggestedPages = CreateNavigationCommand(AppPage.Pages, new PagesNavigationParameter { SelectedTab = PagesTab.Suggested });
            ShowMoreSuggestedGroups = CreateNavigationCommand(AppPage.Groups, new GroupsNavigationParameter { SelectedTab = GroupsTab.Suggested });
            ShowMoreWhatsOn = CreateNavigationCommand(AppPage.Events, null);
            ShowMoreThingsToDo = CreateNavigationCommand(AppPage.ThingsToDo, null);
            ShowMoreBenefits = CreateNavigationCommand(AppPage.Benefits, null);

            NavigateToSearch = ReactiveCommand.Create(() =>
            {
                NavigateTo(AppPage.Search, new SearchNavigationParameter());
            });

            // Every execution issues a fresh API request, and each emitted payload goes to MapDto
            // through the subscription below.
            LoadCommand = ReactiveCommand.CreateFromObservable(() => TorrarelApiV2.GetExplore());

            LoadCommand.Subscribe(MapDto);

            // IsBusy stays true while either the load or the search navigation is running; it
            // becomes false only when both have stopped.
            this.WhenAnyObservable(x => x.LoadCommand.IsExecuting, x => x.NavigateToSearch.IsExecuting, (a, b) => a || b)
                .Subscribe(x => IsBusy = x);

            // Drops an item from the suggestions once the user has joined, liked or connected
            // elsewhere, so it is not offered again. The string id must match the list's key
            // selector, and event types not listed here are ignored.
            MessageBus.Current.Listen<MessageBusEvent>().Subscribe(x =>
            {
                switch (x.Type)
                {
                    case MessageBusEventType.JoinedGroup:
                        SuggestedGroups.Remove(x.Id.ToString());
                        break;
                    case MessageBusEventType.LikedPage:
                        SuggestedPages.Remove(x.Id.ToString());
                        break;
                    case MessageBusEventType.ConnectedUser:
                        SuggestedPeople.Remove(x.Id.ToString());
                        break;
                }
            });
        }

        public async Task PreloadViewModel()
        {
            IsViewModelPreloaded = true;

            ExploreDTO exploreDTO = null;

            try
            {
                // The awaited value is delivered through RxApp.TaskpoolScheduler. Any exception
                // from the request is reported to analytics instead of being rethrown, which
                // leaves exploreDTO null.
                exploreDTO = await TorrarelApiV2.GetExplore().ObserveOn(RxApp.TaskpoolScheduler).GetAwaiter(); // Awaiting observable to get fresh value from api
            }
            catch (Exception e)
            {
                AppEnvironment.Current.AnalyticsService.TrackException(e, null);
            }

            // Runs whether or not the fetch succeeded; a null payload leaves the lists as they
            // were.
            MapDto(exploreDTO);
        }

        private void MapDto(ExploreDTO exploreDTO)
        {
            // Null comes from a failed preload. Returning here keeps the earlier data and the
            // cache unchanged.
            if (exploreDTO is null)
                return;

            // The full payload is cached before the lists are trimmed, so the cache keeps every
            // item returned.
            DataAccess.PutInCache(exploreCacheKey, exploreDTO);

            // Each ResetAndAddRange replaces a list's whole contents. WhatsOn is capped at 4 items
            // and the other lists at 8; for example, 12 suggested groups show only the first 8.
            SuggestedGroups.ResetAndAddRange(exploreDTO.SuggestedGroups.Take(8));
            SuggestedPeople.ResetAndAddRange(exploreDTO.SuggestedPeople.Take(8));
            SuggestedPages.ResetAndAddRange(exploreDTO.SuggestedPages.Take(8));
            WhatsOn.ResetAndAddRange(exploreDTO.WhatsOn.Take(4));
            ThingsToDo.ResetAndAddRange(exploreDTO.ThingsToDo.Take(8));
            Benefits.ResetAndAddRange(exploreDTO.Benefits.Take(8));
        }

        public override async Task<bool> GoBack()
        {
            // Returning true marks the back press as handled here; the user is taken to search
            // instead of leaving the screen.
            NavigateToSearch.ExecuteCommand();

            return true;
        }

        /// <summary>
        /// A null selection is ignored. The same guard is repeated in every Navigate method below.
        /// </summary>
        public void NavigateToSuggestedPages(SuggestedPageDtoViewModel viewModel)
        {
            if (viewModel is null)
                return;

            var suggestedPagesNavigationParameter = new PageDetailsNavigationParameter
            {
                PageId = viewModel.PageId
            };

            NavigationService.NavigateTo(AppPage.PageDetails, suggestedPagesNavigationParameter);
        }

        /// <summary>
        /// Only the event id is passed, so the details page has to resolve everything else from
        /// that id.
        /// </summary>
        public void NavigateToEvent(BasicEventDtoViewModel viewModel)
        {
            if (viewModel is null)
                return;

            var eventNav = new EventDetailsNavigationParameter
            {
                EventId = viewModel.EventId,
            };
            NavigationService.NavigateTo(AppPage.EventDetails, eventNav);
        }

        public void NavigateToThingToDo(BasicThingToDoDtoViewModel viewModel)
        {
            if (viewModel is null)
                return;

            var thingToDoNav = new ThingToDoDetailsNavigationParameter
            {
                ThingToDoId = viewModel.ThingToDoId
            };

            NavigationService.NavigateTo(AppPage.ThingToDoDetails, thingToDoNav);
        }

        /// <summary>
        /// Display name and image URL are sent along with the id, so the profile page can show them
        /// without fetching them first.
        /// </summary>
        public void NavigateToPeopleYouMayKnow(SuggestedProfileDtoViewModel viewModel)
        {
            if (viewModel is null)
                return;

            var suggestedPagesNavigationParameter = new ProfileNavigationParameter
            {
                ProfileId = viewModel.ProfileId,
                DisplayName = viewModel.DisplayName,
                ImageUrl = viewModel.ImageURL
            };

            NavigationService.NavigateTo(AppPage.Profile, suggestedPagesNavigationParameter);
        }

        /// <summary>
        /// Builds the benefit details parameter from the tapped item's id alone and goes straight
        /// to the details page.
        /// </summary>
        public void NavigateToBenefit(BasicBenefitDtoViewModel viewModel)
        {
            if (viewModel is null)
                return;

            var paramter = new BenefitDetailsNavigationParameter
            {
                BenefitId = viewModel.BenefitId
            };

            NavigationService.NavigateTo(AppPage.BenefitDetails, paramter);
        }
    }
}
