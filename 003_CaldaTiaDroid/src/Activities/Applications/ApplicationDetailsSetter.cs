/*
 * Writes an application view model's course and application fields onto the controls of any view
 * implementing IHasApplicationDetails. It is a one-shot copy with no bindings, so later view model
 * changes are not shown.
 */
using Android.Widget;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Interfaces;

namespace CaldaTia.Droid.Activities.Applications
{
    internal sealed class ApplicationDetailsSetter
    {
        public static void SetApplicationDetails(IHasApplicationDetails details, ApplicationDtoViewModel viewModel)
        {
            // Course may be null; the null-conditional reads below then yield null for every
            // course field instead of throwing.
            var course = viewModel.Course;

            details.CoursePriority.SetTextAndVisible(course?.PreferenceNumber);
            details.CourseName.SetTextAndVisible(course?.Name);
            details.CampusName.RightText.Text = course?.Location?.CampusName;
            details.CourseCode.Text = course?.CourseCode;
            details.ApplicationStatusAndResponse.RightText.Text = viewModel.ApplicationStatusAndResponse;
            details.StartDate.RightText.Text = viewModel.EntryPointDateDisplay;
            details.ApplicationDate.RightText.Text = viewModel.RaisedDateTimeDisplay;
        }
    }
}
