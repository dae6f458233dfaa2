/*
 * Inflates the event row layout and shows one event preview's name and start text; the view model
 * is set first so the two one-way bindings copy Name and StartsAtDisplay into the text views and
 * keep them updated.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.Domain;

namespace CaldaTia.Droid.Views.Events
{
    /// <summary>A row of the events list: the event's name and when it starts.</summary>
    public class EventListViewItem : ReactiveViewHost<ApiEventPreviewDtoViewModel>
    {
        /// <summary>
        /// Filled from the inflated layout by the base constructor's auto-wireup, which runs before
        /// the bindings below need them.
        /// </summary>
        public TextView EventNameTextView { get; set; }
        public TextView EventStartsAtTextView { get; set; }

        public EventListViewItem(Context context, ApiEventPreviewDtoViewModel viewModel, ViewGroup parent)
            : base(context, Resource.Layout.event_list_item, parent)
        {
            ViewModel = viewModel;

            this.OneWayBind(ViewModel, vm => vm.Name, v => v.EventNameTextView.Text);
            this.OneWayBind(ViewModel, vm => vm.StartsAtDisplay, v => v.EventStartsAtTextView.Text);
        }
    }
}
