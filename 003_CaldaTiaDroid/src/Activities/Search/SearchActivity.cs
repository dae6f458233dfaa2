/*
 * Builds the search screen: the SearchNavigationParameter from the Intent is handed to the view
 * model before base.OnCreate and before the layout. Results show from the view model's Results
 * collection as one text row each, formatted by SearchViewModel.ResultText. A tap calls OpenResult
 * for that row. The search field is bound both ways to SearchText, and IsEmpty shows the
 * no-results text.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using StudentEngage.Models.Dtos.General;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities.Search
{
    /// <summary>
    /// Search (AppPage.Search), scoped by the SearchType its caller hands it: what is typed is
    /// searched once typing pauses, the results show by kind and a tap opens that result.
    /// </summary>
    [Activity(Label = "Search", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SearchActivity : AppCompatActivityBase<SearchViewModel>
    {
        public EditText SearchEditText { get; set; }
        public RecyclerView SearchResultsList { get; set; }
        public TextView SearchNoResultsText { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            ViewModel = new SearchViewModel();
            ViewModel.ReadNavigationParameter(new NavigationParameterStore(Intent).Get<SearchNavigationParameter>());
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.activity_search);

            // One Results instance is shared by the adapter and the tap handler, so both see the
            // same list.
            var results = ViewModel.Results;
            SearchResultsList.SetLayoutManager(new LinearLayoutManager(this));
            SearchResultsList.SetAdapter(new TabListAdapter<ApiSearchSummaryDTO>(results, Resource.Layout.simple_text_list_tile,
                view => new TextRowHolder(view, position =>
                {
                    // Guards a tap on a position no longer in the list. If the results shrink to 2
                    // while position 3 is tapped, nothing opens.
                    if (position >= 0 && position < results.Count)
                        ViewModel.OpenResult(results[position]);
                }),
                (holder, item, position) => ((TextRowHolder)holder).Text.Text = SearchViewModel.ResultText(item)));

            // Two-way: typing updates SearchText, and text set by the view model shows in the
            // field.
            this.Bind(ViewModel, vm => vm.SearchText, v => v.SearchEditText.Text);
            this.OneWayBind(ViewModel, vm => vm.IsEmpty, v => v.SearchNoResultsText.Visibility, x => x.ToVisibility());
        }
    }
}
