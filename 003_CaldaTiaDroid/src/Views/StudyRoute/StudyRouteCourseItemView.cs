/*
 * Shows one study-route course as a card with its name, a favourite icon and a radial progress
 * control for the course. The card also has a grade block. Bindings keep the name, the progress
 * and the enabled state in sync. A subscription to ViewModel sets the icon, the grade block and
 * the final look of the progress control, and it can override what the bindings set.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto.StudyRoute;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Views.StudyRoute
{
    public class StudyRouteCourseItemView : ReactiveViewHost<StudyRouteCourseDtoViewModel>
    {

        public TextView Name { get; private set; }
        public ImageView FavouriteImageStudyRoute { get; private set; }
        RadialProgressWithImage RadialProgressBarStudyRoute { get; set; }

        /// <summary>
        /// This shortcut reads ViewModel.Grade again on every access, so it always follows the
        /// current view model.
        /// </summary>
        GradeDtoViewModel GradeDto => ViewModel.Grade;

        public StudyRouteCourseItemView(StudyRouteCourseDtoViewModel viewModel,
                                Context ctx,
                                ViewGroup parent)
            : base(ctx, Resource.Layout.studyRouteCourseCardView, parent, attachToRoot: false)
        {
            ViewModel = viewModel;

            this.OneWayBind(ViewModel, vm => vm.Name, x => x.Name.Text);
            this.OneWayBind(ViewModel, vm => vm.CourseProgress, x => x.RadialProgressBarStudyRoute.ProgressPercent);
            this.OneWayBind(ViewModel, vm => vm.Grade.IsEnabled, x => x.RadialProgressBarStudyRoute.IsEnabled);

            // WhenAnyValue fires straight away and again each time ViewModel is replaced, so the
            // grade block is rebuilt for the new model.
            this.WhenAnyValue(x => x.ViewModel)
                .Subscribe(_ =>
                {
                    FavouriteImageStudyRoute.SetFavoriteColoredIcon(ViewModel.IsFavorite);

                    // The grade container is looked up by id instead of through a wired-up
                    // property, then hidden whenever the course has no grades.
                    var timeGradeContainer = View.FindViewById<LinearLayout>(Resource.Id.courseGradesContainer);
                    var timeGradeCustomizer = new TimeGradeCustomizer(timeGradeContainer);
                    timeGradeContainer.SetVisibility(ViewModel.HasGrades);

                    if (ViewModel.HasGrades)
                    {
                        timeGradeCustomizer.SetData(
                            GradeDto.LeftGradeCode, GradeDto.RightGradeCode,
                            GradeDto.LeftGradeDisplay, GradeDto.RightGradeDisplay, GradeDto.IsEnabled);

                        // This gives screen readers both grades, each as display text followed by
                        // its code.
                        timeGradeContainer.ContentDescription = $"{GradeDto.LeftGradeDisplay}, {GradeDto.LeftGradeCode}," +
                            $"{GradeDto.RightGradeDisplay}, {GradeDto.RightGradeCode}";
                    }

                    // The && stops at HasGrades, so Grade is not read for courses without grades,
                    // and the progress control is then disabled.
                    RadialProgressBarStudyRoute.IsEnabled = (ViewModel.HasGrades && GradeDto.IsEnabled);

                    // A graded, enabled course is shown as finished: the icon is greyed and the
                    // progress is forced to 100, whatever CourseProgress says.
                    if (ViewModel.HasGrades && GradeDto.IsEnabled)
                    {
                        RadialProgressBarStudyRoute.Image.SetColorFilter(Color.ParseColor("#8e8e93"));
                        RadialProgressBarStudyRoute.ProgressPercent = 100;
                    }

                });
        }
    }
}
