/*
 * Shows one study-route unit as a card with its component name and a radial progress control. A
 * graded unit whose grade is not pending is drawn as complete.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Views.StudyRoute
{
    public class StudyRouteUnitItemView : ReactiveViewHost<StudyRouteUnitDtoViewModel>
    {
        public TextView TextViewUnitName { get; private set; }
        public RadialProgressWithImage RadialProgressModules { get; private set; }

        public StudyRouteUnitItemView(StudyRouteUnitDtoViewModel viewModel,
                                Context ctx,
                                ViewGroup parent)
            : base(ctx, Resource.Layout.studyRouteUnitCardView, parent, attachToRoot: false)
        {
            ViewModel = viewModel;

            this.OneWayBind(ViewModel, x => x.ComponentName, x => x.TextViewUnitName.Text);

            // Progress is copied once, not bound, so later changes to ProgressPercentage do not
            // update the control.
            RadialProgressModules.ProgressPercent = ViewModel.ProgressPercentage;


            // For example, with HasGrades true and LeftGradeCode set to anything other than the
            // localized Pending text, the icon turns grey and the progress shows 100; a pending or
            // ungraded unit keeps its own percentage.
            if (ViewModel.HasGrades && ViewModel.LeftGradeCode != AppResources.Pending)
            {
                RadialProgressModules.Image.SetColorFilter(Color.ParseColor("#8e8e93"));
                RadialProgressModules.ProgressPercent = 100;
            }
        }
    }
}
