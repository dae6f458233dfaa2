/*
 * Renders one assignment row: a description, a radial progress ring with a grey report icon, an
 * optional due-date block, and a nested list of the assignment's competencies. The nested list
 * gets its own adapter, and each competency becomes a
 * StudyRouteUnitAssignmentCompetenciesItemView.
 */
using System.Reactive.Linq;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Views;
using ReactiveUI;
using ReactiveUI.Legacy;
using CaldaTia.Core.Util.ReactiveUi;
using CaldaTia.Core.Views;
using CaldaTia.Droid.CustomNavigation;
using CaldaTia.Droid.CustomViews;
using CaldaTia.Droid.Extensions;
using CaldaTia.Droid.Util;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;

namespace CaldaTia.Droid.Activities.StudyRoute
{
    public class StudyRouteUnitAssignmentItemView : ReactiveViewHost<AssignmentDtoViewModel>
    {
        TextView AssignmentsDescription { get; set; }
        LinearLayout CalendarDateAssignments { get; set; }
        RadialProgressWithImage RadialProgressBarStudyRouteAssigmnents { get; set; }

        /// <summary>
        /// Public so other code can reach the nested competency list; it is looked up from this
        /// row's inflated View.
        /// </summary>
        public ListView AssignmentCompetenciesList;

        public StudyRouteUnitAssignmentItemView(AssignmentDtoViewModel viewModel, Context ctx, ViewGroup parent)
            : base(ctx, Resource.Layout.StudyRouteUnitAssigmentsListElement, parent, false, true)
        {
            ViewModel = viewModel;

            this.OneWayBind(ViewModel, vm => vm.Description, x => x.AssignmentsDescription.Text);
            this.OneWayBind(ViewModel, vm => vm.ProgressPercentage, x => x.RadialProgressBarStudyRouteAssigmnents.ProgressPercent);
            RadialProgressBarStudyRouteAssigmnents.Image.SetImageTintColor(Resource.Drawable.report, Color.ParseColor("#9B9B9B"));

            var calendarDateCustomizer = new CalendarDateCustomizer(CalendarDateAssignments);
            // Hidden when there is no due date; SetData is called only when a date exists.
            CalendarDateAssignments.SetVisibility(ViewModel.DueDateTime.HasValue);
            if (ViewModel.DueDateTime.HasValue)
                calendarDateCustomizer.SetData(ViewModel.DueDateTime.Value, ViewModel.DueTypeDisplay);
            AssignmentCompetenciesList = View.FindViewById<ListView>(Resource.Id.StudyRouteUnitAssigmentsCompetenciesListView);

            // The adapter is fed from ViewModel.Competencies. Each row's factory gets the
            // competency and a parent and reuses this row's context.
            var adapter = new ReactiveListAdapter<CompetencyDtoViewModel>(
                ViewModel.Competencies,
                (v, p) => new StudyRouteUnitAssignmentCompetenciesItemView(v, ctx, p));
            AssignmentCompetenciesList.Adapter = adapter;
            // Runs after the adapter is assigned, so the competency rows are in place when the
            // list height is adjusted.
            AssignmentCompetenciesList.AdjustHeightToChildren();
        }
    }
}
