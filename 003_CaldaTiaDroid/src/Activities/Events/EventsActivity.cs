/*
 * Lists upcoming events in a paged list. OnCreateList from the base class receives an adapter that
 * draws each ApiEventPreviewDtoViewModel as an EventListViewItem, and a tap handler that writes
 * the tapped item into SelectedEvent. The view model is created first, so that ViewModel.Items
 * exists when the adapter is built.
 */
using Android.App;
using Android.Content.PM;
using CaldaTia.Core.Domain;
using CaldaTia.Core.ViewModels.Events;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Adapters;
using CaldaTia.Droid.Views.Events;
using StudentEngage.Models.Dtos.Events;

namespace CaldaTia.Droid.Activities.Events
{
    /// <summary>What's on: the upcoming events; a tap opens the event.</summary>
    [Activity(Label = "Events", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EventsActivity : PagedListAppCompatActivityBase<EventsViewModel, ApiEventPreviewDtoViewModel, ApiEventPreviewDTO>
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            ViewModel = new EventsViewModel();
            OnCreateList(savedInstanceState,
                new ElevatedItemsListAdapter<ApiEventPreviewDtoViewModel>(ViewModel.Items, (x, p) => new EventListViewItem(this, x, p)),
                position =>
                {
                    // Cleared first, so tapping the same row again opens it again.
                    ViewModel.SelectedEvent = null;
                    ViewModel.SelectedEvent = ViewModel.Items[position];
                });
        }
    }
}
