using Android.Widget;
using CaldaTia.Droid.Infrastructure.CustomViews;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    /// <summary>
    /// Views a screen exposes so course application details can be filled in.
    /// </summary>
    internal interface IHasApplicationDetails
    {
        TextView CourseName { get; }

        AutoHideTextView CourseCode { get; }

        TextView StartDate { get; }

        TextView ApplicationDate { get; }
    }
}
