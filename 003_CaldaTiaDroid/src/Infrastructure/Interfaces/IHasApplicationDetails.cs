/*
 * Exposes the views that show one application's details: course priority, name and code, campus,
 * status and response, start date and application date. These use plain, auto-hiding and two-part
 * text views.
 */
using Android.Widget;
using CaldaTia.Droid.Infrastructure.CustomViews;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    internal interface IHasApplicationDetails
    {
        TextView CoursePriority { get; }

        TextView CourseName { get; }

        AutoHideTextView CourseCode { get; }

        TwoPartTextView CampusName { get; }

        TwoPartTextView ApplicationStatusAndResponse { get; }

        TwoPartTextView StartDate { get; }

        TwoPartTextView ApplicationDate { get; }
    }
}
