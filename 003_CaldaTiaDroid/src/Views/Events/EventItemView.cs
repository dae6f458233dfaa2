/*
 * Builds one row of a sectioned event list from an EventDtoViewModel, either a date header or an
 * event entry. The constructor assigns the view model once and fills the views from it, and
 * nothing watches for later view model changes.
 */
using System;
using System.Reactive.Linq;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Localization.Resources;
using Color = Android.Graphics.Color;
using View = Android.Views.View;

namespace CaldaTia.Droid.Views.Events
{
    public class EventItemView : ReactiveViewHost<EventDtoViewModel>
    {
        /// <summary>
        /// These views are not assigned here; the base ReactiveViewHost wires them from the
        /// inflated layout by matching property names to view ids before this constructor body
        /// runs.
        /// </summary>
        public LinearLayout EventListItemLayout { get; private set; }
        public TextView EventSectionTextView { get; private set; }
        public RelativeLayout EventDataItemLayout { get; private set; }
        public TextView StartHourText { get; private set; }
        public TextView EventType { get; private set; }

        public EventItemView(EventDtoViewModel viewModel, Context ctx, ViewGroup parent) : base(ctx, Resource.Layout.ListItemEvent, parent)
        {
            ViewModel = viewModel;
            // With a null view model the row keeps the layout's default content.
            if (ViewModel != null)
            {
                EventSectionTextView.SetVisibility(ViewModel.ItemType == SectionedListItemType.SectionItem);
                EventDataItemLayout.SetVisibility(ViewModel.ItemType == SectionedListItemType.DataItem);
                if(ViewModel.ItemType == SectionedListItemType.DataItem)
                {
                    StartHourText.Text = ViewModel.StartTimeText;
                    EventType.Text = ViewModel.EventTypeText;
                    // The spoken description is the localized start-time label followed by the
                    // time and event type, so time "09:00" and type "Lecture" give the label then
                    // "09:00,Lecture".
                    EventDataItemLayout.ContentDescription = AppResources.StartTime + ViewModel.StartTimeText + "," + ViewModel.EventTypeText;
                }
                else
                {
                    // A date equal to DateTime.MinValue counts as missing, so both cases show
                    // "(Empty)".
                    EventSectionTextView.Text = ViewModel.StartTime.HasValue && ViewModel.StartTime.Value > DateTime.MinValue? ViewModel.StartTime.ToFullMonthDateString() : "(Empty)";
                }

                // Only event rows are marked important for accessibility; header rows are not.
                EventListItemLayout.ImportantForAccessibility = (ViewModel.ItemType == SectionedListItemType.DataItem).ToImportantForAccessibility();
            }
        }
    }
}
