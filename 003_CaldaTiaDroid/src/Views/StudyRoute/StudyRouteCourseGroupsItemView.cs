/*
 * Shows a course group heading by binding the group's name to a title text view and giving the
 * surrounding layout a spoken label for accessibility.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Views.StudyRoute
{
    public class StudyRouteCourseGroupsItemView : ReactiveViewHost<GroupDtoViewModel>
    {
        public TextView CourseGroupTitle { get; private set; }

        public LinearLayout CourseGroupTitleLayout { get; set; }
        public StudyRouteCourseGroupsItemView(GroupDtoViewModel viewModel, Context ctx, ViewGroup parent)
            : base(ctx, Resource.Layout.studyRouteCourseGroupCardView, parent, attachToRoot: false)
        {
            ViewModel = viewModel;

            // Bind pushes Name into the title at once, so the text is already in place when it is
            // read on the next line.
            this.Bind(ViewModel, vm => vm.Name, x => x.CourseGroupTitle.Text);

            // The label is built once, during construction; for a group named "Maths" it becomes
            // the localized group-title word, then ", Maths".
            CourseGroupTitleLayout.ContentDescription = AppResources.GroupTitle + ", " + CourseGroupTitle.Text;
        }
    }
}
