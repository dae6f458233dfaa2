/*
 * Renders one study-route course as a list item with its name, a radial progress indicator, a
 * favourite icon and a grade row. Name, progress and grade enablement are bound one-way. A
 * subscription on the view model reapplies the favourite icon, the grade row's visibility and
 * data, and the indicator's enabled state whenever the view model instance is replaced.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;
using CaldaTia.Core.ViewModels.Dto.StudyRoute;
using CaldaTia.Droid.Base;
using ReactiveUI;
using System;
using System.Reactive.Linq;
using CaldaTia.Droid.CustomViews;
using CaldaTia.Droid.Extensions;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;
using CaldaTia.Localization;

namespace CaldaTia.Droid.Activities.StudyRoute
{
    public class StudyRouteCourseItemView : ReactiveViewHost<StudyRouteCourseDtoViewModel>
    {
        public TextView Name { get; private set; }
        public ImageView FavouriteImageStudyRoute { get; private set; }
        RadialProgressWithImage RadialProgressBarStudyRoute { get; set; }
        /// <summary>
        /// This reads Grade from the current view model on every access, and the code below touches
        /// it only after checking HasGrades.
        /// </summary>
        GradeDtoViewModel GradeDto => ViewModel.Grade;

        public StudyRouteCourseItemView(StudyRouteCourseDtoViewModel viewModel, Context ctx, Android.Views.ViewGroup parent)
            : base(ctx, Resource.Layout.StudyRouteCourseItemView, parent, false, true)
        {
            ViewModel = viewModel;
            this.OneWayBind(ViewModel, vm => vm.Name, x => x.Name.Text);
            this.OneWayBind(ViewModel, vm => vm.CourseProgress, x => x.RadialProgressBarStudyRoute.ProgressPercent);
            this.OneWayBind(ViewModel, vm => vm.Grade.IsEnabled, x => x.RadialProgressBarStudyRoute.IsEnabled);
            this.WhenAnyValue(x => x.ViewModel)
                .Subscribe(_ =>
            {
                FavouriteImageStudyRoute.SetFavoriteColoredIcon(ViewModel.IsFavorite);

                var layout = View.FindViewById<LinearLayout>(Resource.Id.layout_root);
                var local = new TimeGradeCustomizer(layout);
                layout.SetVisibility(ViewModel.HasGrades);
                if (ViewModel.HasGrades)
                {
                    local.SetData(GradeDto.LeftGradeCode, GradeDto.RightGradeCode, GradeDto.LeftGradeDisplay, GradeDto.RightGradeDisplay, GradeDto.IsEnabled);
                }

                // Short-circuiting means Grade is not read when HasGrades is false, so such a
                // course gets a disabled indicator.
                RadialProgressBarStudyRoute.IsEnabled = ViewModel.HasGrades && GradeDto.IsEnabled;
                if (ViewModel.HasGrades && GradeDto.IsEnabled )
                {
                    RadialProgressBarStudyRoute.Image.SetColorFilter(Android.Graphics.Color.ParseColor("#8e8e93"));
                    // Enabled grades show the indicator as full, so a CourseProgress of 40 is
                    // displayed as 100 until CourseProgress changes and the binding writes it
                    // again.
                    RadialProgressBarStudyRoute.ProgressPercent = 100;
                }
            });
        }
    }
}
