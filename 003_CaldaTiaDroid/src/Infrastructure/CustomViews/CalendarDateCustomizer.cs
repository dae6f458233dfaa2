using System;
using Android.Widget;

namespace CaldaTia.Droid.Infrastructure.CustomViews
{
    /// <summary>
    /// Fills a calendar-leaf container: day of month, short month name, and a caption under them
    /// (a time range, a due-date kind or a status).
    /// </summary>
    public class CalendarDateCustomizer
    {
        private readonly LinearLayout _container;
        private readonly TextView _day;
        private readonly TextView _month;
        private readonly TextView _caption;

        public CalendarDateCustomizer(LinearLayout container)
        {
            _container = container;
            var views = ContainerTextViews.Get(container, 3);
            _day = views[0];
            _month = views[1];
            _caption = views[2];
        }

        public void SetData(DateTime date, string caption)
        {
            _day.Text = date.Day.ToString();
            _month.Text = date.ToString("MMM");
            ContainerTextViews.SetTextOrHide(_caption, caption);
            _container.ContentDescription = date.ToString("d MMMM yyyy") + (string.IsNullOrWhiteSpace(caption) ? string.Empty : ", " + caption);
        }
    }
}
