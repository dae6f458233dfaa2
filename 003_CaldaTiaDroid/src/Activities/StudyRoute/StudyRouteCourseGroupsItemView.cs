/*
 * Builds a list item for a course group whose title label follows the view model's Name.
 */
using Android.Content;
using Android.Widget;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Base;
using ReactiveUI;
using System.Reactive.Linq;
using CaldaTia.Droid.Extensions;
using CaldaTia.Localization;

namespace CaldaTia.Droid.Activities.StudyRoute
{
    public class StudyRouteCourseGroupsItemView : ReactiveViewHost<GroupDtoViewModel>
    {
        public TextView CourseGroupTitle { get; private set; }

        public StudyRouteCourseGroupsItemView(GroupDtoViewModel viewModel, Context ctx, Android.Views.ViewGroup parent)
            : base(ctx,Resource.Layout.StudyRouteCourseGroupsItemView, parent, false, true)
        {
            ViewModel = viewModel;
            // WhenAnyValue emits the current Name at once and again on every change, so the title
            // needs no separate initial assignment.
            this.WhenAnyValue(x => x.ViewModel.Name)
                .BindTo(this, x => x.CourseGroupTitle.Text);
        }
    }
}
