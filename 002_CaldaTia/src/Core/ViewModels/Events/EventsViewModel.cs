/*
 * Shows a paged list of event previews from the V2 API, keyed by event id, with initial and later
 * pages both loaded through the same Load method. Selecting an event opens its details page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.Events;
using CaldaTia.Core.Domain;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;
using CaldaTia.Core.Helper;


namespace CaldaTia.Core.ViewModels.Events
{
    public class EventsViewModel : PagedListViewModelBase<ApiEventPreviewDtoViewModel, ApiEventPreviewDTO>
    {
        [Reactive]
        public ApiEventPreviewDtoViewModel? SelectedEvent { get; set; }

        public override string EmptyViewTitle => AppResources.NoEvents;

        public EventsViewModel()
        {
            IsSearchIconVisible = UserRoleHelper.IsEventsVisible;
            SearchType = SearchType.Events;
            ToolBarTitle = AppResources.Events;
            TopLeftButtonState = TopLeftButtonState.Back;
            // Page size requested from the API on each load.
            NumberOfRows = 100;

            // Items are keyed by their id as a string, and each DTO is wrapped in a preview view
            // model.
            SetUpDynamicData(x => x.ID.ToString(),
                             y => new ApiEventPreviewDtoViewModel(y));


            // Fires on every non-null selection and navigates with the chosen event's id.
            this.WhenAnyValue(x => x.SelectedEvent)
            .WhereNotNull()
            .Subscribe(e =>
            {
                NavigationService.NavigateTo(AppPage.EventDetails, new EventDetailsNavigationParameter { EventId = e.ID });
            });
        }

        protected override async Task<IEnumerable<ApiEventPreviewDTO>> GetItemsAsync(CancellationToken ct)
        {

            return await Load();

        }


        protected override async Task<IEnumerable<ApiEventPreviewDTO>> GetMoreItems(CancellationToken ct)
        {
            return await Load();
        }

        /// <summary>
        /// Fetches the page at the current PageNumber, then hands the returned count to
        /// SetupLoadMore before returning the items.
        /// </summary>
        private async Task<IEnumerable<ApiEventPreviewDTO>> Load()
        {
            var items = await TorrarelApiV2.GetEvents(PageNumber, NumberOfRows);

            SetupLoadMore(items.Count);

            return items;
        }
    }
}
