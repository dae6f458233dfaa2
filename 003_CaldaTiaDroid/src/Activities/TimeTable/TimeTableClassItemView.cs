/*
 * Renders one timetable entry as a list row. The base constructor inflates the row layout and
 * wires the text views by name. One-way bindings then keep those texts in step with the view
 * model, while the location and event symbols are styled once at construction.
 */
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System.Reactive;
using System.Reactive.Linq;
using DynamicData;
using ReactiveUI;
using Splat;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Core;
using CaldaTia.Core.IocCommon;
using CaldaTia.Droid.Extensions;

namespace CaldaTia.Droid.Activities.TimeTable
{
    public class TimeTableClassItemView : ReactiveViewHost<TimeTableDtoViewModel>
    {
        /// <summary>
        /// These names must match view IDs in the row layout, because the base constructor's wireup
        /// looks controls up by name.
        /// </summary>
        private TextView ClassStartTimeTextView { get; set; }
        private TextView ClassEndTimeTextView { get; set; }
        private TextView EventTypeTextView { get; set; }
        private TextView EventDescriptionTextView { get; set; }
        private TextView ClassLocationTextView { get; set; }

        public TimeTableClassItemView(TimeTableDtoViewModel viewModel, Context ctx, ViewGroup parent)
            : base(ctx, Resource.Layout.row_timetable_item, parent, false, true)
        {
            ViewModel = viewModel;

            this.OneWayBind(ViewModel, vm => vm.ClassStartTimeString, x => x.ClassStartTimeTextView.Text);
            this.OneWayBind(ViewModel, vm => vm.ClassEndTimeString, x => x.ClassEndTimeTextView.Text);
            this.OneWayBind(ViewModel, vm => vm.EventType, x => x.EventTypeTextView.Text);
            this.OneWayBind(ViewModel, vm => vm.EventDescription, x => x.EventDescriptionTextView.Text);
            this.OneWayBind(ViewModel, vm => vm.LocationName, x => x.ClassLocationTextView.Text);

            // Visibility is read once rather than bound, so later changes to
            // IsLocationNameAvailable are not reflected. The null-conditional skips this step when
            // the layout has no such symbol.
            View
                .FindViewById(Resource.Id.timetable_location_symbol)
                ?.SetVisibleOrInvisible(ViewModel.IsLocationNameAvailable);

            // The null-conditional short-circuits the whole chain when the symbol view is missing.
            // Overlay mode blends the configured colour into the symbol's background.
            View
                .FindViewById(Resource.Id.timetable_event_symbol)
                ?.Background
                .SetColorFilter(Settings.ColorSettings.TorrarelColor1.ToColor(), PorterDuff.Mode.Overlay);
        }
    }
}
