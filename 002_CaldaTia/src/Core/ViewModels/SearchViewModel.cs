/*
 * Runs a type-ahead search: text typed into SearchText is debounced, sent to the quick-search API
 * with the scope taken from the navigation parameter, and the hits are listed sorted by kind.
 * Responses that arrive after the text has changed are dropped, so only the latest query fills
 * Results. ResultText formats a row for the list, and OpenResult navigates to the detail page that
 * matches each kind of hit.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.General;

namespace CaldaTia.Core.ViewModels;

public class SearchViewModel : ViewModelBase
{
    [Reactive]
    public bool IsBusy { get; set; }

    /// <summary>The typed text; a pause of the settings' SearchPauseMilliseconds in typing searches for it.</summary>
    [Reactive]
    public string SearchText { get; set; }

    /// <summary>The hits of the last search, grouped by kind (people, groups, pages, events, benefits, things to do).</summary>
    public ObservableCollection<ApiSearchSummaryDTO> Results { get; } = new ObservableCollection<ApiSearchSummaryDTO>();

    /// <summary>A search ran and found nothing.</summary>
    [Reactive]
    public bool IsEmpty { get; set; }

    public SearchViewModel()
    {
        TopLeftButtonState = TopLeftButtonState.Back;
        ToolBarTitle = AppResources.Search;

        // Skip(1) ignores the value WhenAnyValue emits on subscription. DistinctUntilChanged sits
        // after the throttle, so if a search for "ab" ran and the user types "c" then deletes it
        // within one pause, the settled "ab" is dropped and no repeat search runs.
        this.WhenAnyValue(x => x.SearchText)
            .Skip(1)
            .Throttle(TimeSpan.FromMilliseconds(Settings.SearchPauseMilliseconds), RxApp.MainThreadScheduler)
            .DistinctUntilChanged()
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(async text => await Search(text));
    }

    /// <summary>The scope of the search (SearchType) its caller hands it.</summary>
    public void ReadNavigationParameter(SearchNavigationParameter parameter)
    {
        // A missing parameter falls back to searching all kinds.
        SearchType = parameter?.SearchType ?? SearchType.All;
    }

    private async Task Search(string text)
    {
        // Blank text clears the list without calling the API and hides the empty notice, since no
        // search ran.
        if (string.IsNullOrWhiteSpace(text))
        {
            Results.Clear();
            IsEmpty = false;
            return;
        }

        IsBusy = true;
        try
        {
            var found = await TorrarelApi.QuickSearch(text.Trim(), SearchType.GetLuceneSearchableTypeFromSearchType());
            // The untrimmed text is compared with the current SearchText: if the user typed on
            // while the request was running, this response is stale and is dropped, leaving the
            // newer search to fill Results.
            if (text != SearchText)
                return;

            Results.Clear();
            // A null response counts as no hits. Sorting by the enum value of ResultType groups
            // hits by kind, and because OrderBy is stable the API's order is kept within each
            // kind.
            foreach (var result in (found ?? new()).OrderBy(x => x.ResultType))
                Results.Add(result);
            IsEmpty = Results.Count == 0;
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>A result's row: its name and what kind of item it is.</summary>
    public static string ResultText(ApiSearchSummaryDTO result)
    {
        // Kinds not listed fall back to the generic ResultType label.
        var kind = result.ResultType switch
        {
            SearchableType.Profile => AppResources.User,
            SearchableType.Group => AppResources.GroupsTitle,
            SearchableType.UserPage => AppResources.Page,
            SearchableType.Event => AppResources.Event,
            SearchableType.Benefit => AppResources.Benefit,
            SearchableType.ToDoItem => AppResources.ThingsToDo,
            _ => AppResources.ResultType,
        };
        return $"{result.Name} ({kind})";
    }

    /// <summary>Opens the person, group, page, event, benefit or thing to do a result is.</summary>
    public void OpenResult(ApiSearchSummaryDTO result)
    {
        // A null result or an unlisted kind matches no case, so nothing opens.
        switch (result?.ResultType)
        {
            case SearchableType.Profile:
                // People open through the profile helper, which also takes the name and image
                // already carried by the hit.
                NavigationService.NavigateToProfile(result.ItemID, result.Name, result.ImageURL);
                break;
            case SearchableType.Group:
                NavigationService.NavigateTo(AppPage.GroupFeed, new GroupFeedNavigationParameter { GroupId = result.ItemID });
                break;
            case SearchableType.UserPage:
                NavigationService.NavigateToPageDetails(result.ItemID);
                break;
            case SearchableType.Event:
                NavigationService.NavigateTo(AppPage.EventDetails, new EventDetailsNavigationParameter { EventId = result.ItemID });
                break;
            case SearchableType.Benefit:
                NavigationService.NavigateTo(AppPage.BenefitDetails, new BenefitDetailsNavigationParameter { BenefitId = result.ItemID });
                break;
            case SearchableType.ToDoItem:
                NavigationService.NavigateTo(AppPage.ThingToDoDetails, new ThingToDoDetailsNavigationParameter { ThingToDoId = result.ItemID });
                break;
        }
    }
}
