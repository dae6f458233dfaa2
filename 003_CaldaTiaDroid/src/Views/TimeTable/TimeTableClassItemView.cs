/*
 * Shows one timetable class entry by inflating the class item layout and handing the whole view
 * model to a custom timetable cell view, which draws the entry.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.CustomViews;

namespace CaldaTia.Droid.Views.TimeTable
{
    public class TimeTableClassItemView : ReactiveViewHost<TimeTableDtoViewModel>
    {

        public TimeTableClassItemView(TimeTableDtoViewModel viewModel, Context ctx, ViewGroup parent)
            : base(ctx, Resource.Layout.timeTableClassItemView,
                   parent,
                   attachToRoot: false)
        {
            ViewModel = viewModel;

            var timetableCellView = View.FindViewById<TimetableCellView>(Resource.Id.timetableCellView);
            // The null-conditional call skips SetData when the layout has no view with that id, so
            // a missing cell does not throw.
            timetableCellView?.SetData(ViewModel);
        }
    }
}
