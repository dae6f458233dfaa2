/*
 * Builds four stacked text views in code and fills them from one timetable row. SetData formats
 * the time range, hides the type and room lines when they have nothing to show, and joins all four
 * texts into one spoken description for the cell.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using CaldaTia.Core.ViewModels.Dto;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// One class in the timetable: start and end time, the class name and type, and the room
    /// (hidden when the class has no location).
    /// </summary>
    public class TimetableCellView : LinearLayout
    {
        private readonly TextView _time;
        private readonly TextView _name;
        private readonly TextView _type;
        private readonly TextView _location;

        public TimetableCellView(Context context) : this(context, null)
        {
        }

        public TimetableCellView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
            _time = new TextView(context);
            _name = new TextView(context);
            _type = new TextView(context);
            _location = new TextView(context);
            AddView(_time);
            AddView(_name);
            AddView(_type);
            AddView(_location);
        }

        public void SetData(TimeTableDtoViewModel viewModel)
        {
            // A null row returns early and leaves whatever the cell showed before.
            if (viewModel == null)
                return;

            // With start "09:00" and end "10:30" the line reads "09:00 - 10:30"; an empty end
            // shows the start time alone.
            _time.Text = string.IsNullOrEmpty(viewModel.ClassEndTimeString)
                ? viewModel.ClassStartTimeString
                : viewModel.ClassStartTimeString + " - " + viewModel.ClassEndTimeString;
            _name.Text = viewModel.EventName ?? string.Empty;
            _type.Text = viewModel.EventType ?? string.Empty;
            _type.Visibility = string.IsNullOrWhiteSpace(viewModel.EventType) ? ViewStates.Gone : ViewStates.Visible;
            _location.Text = viewModel.LocationName;
            // The room line's visibility follows IsLocationNameAvailable rather than whether the
            // text is empty.
            _location.Visibility = viewModel.IsLocationNameAvailable ? ViewStates.Visible : ViewStates.Gone;
            // Joins the texts of all four views, including any hidden just above.
            ContentDescription = string.Join(", ", _time.Text, _name.Text, _type.Text, _location.Text);
        }
    }
}
