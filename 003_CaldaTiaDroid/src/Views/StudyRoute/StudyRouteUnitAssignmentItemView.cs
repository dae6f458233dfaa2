/*
 * Shows one assignment inside a study-route unit as a card. The card has a description, a radial
 * progress control with a grey icon, an optional due-date block and a nested list of the
 * assignment's competencies. Each competency row is built as a
 * StudyRouteUnitAssignmentCompetenciesItemView. The list is then sized to fit all its rows, so it
 * can sit inside another scrolling list.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Droid.Adapters.Base;
using CaldaTia.Droid.Infrastructure.CustomViews;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;

namespace CaldaTia.Droid.Views.StudyRoute
{
    public class StudyRouteUnitAssignmentItemView : ReactiveViewHost<AssignmentDtoViewModel>
    {
        public ListView AssignmentCompetenciesList;
        TextView AssignmentsDescription { get; set; }
        LinearLayout CalendarDateAssignments { get; set; }
        RadialProgressWithImage RadialProgressBarStudyRouteAssigmnents { get; set; }

        public StudyRouteUnitAssignmentItemView(AssignmentDtoViewModel viewModel,
                                                Context ctx,
                                                ViewGroup parent)
            : base(ctx, Resource.Layout.studyRouteUnitAssignmentCardView, parent, attachToRoot: false)
        {
            ViewModel = viewModel;

            this.OneWayBind(ViewModel, vm => vm.Description, x => x.AssignmentsDescription.Text);
            this.OneWayBind(ViewModel, vm => vm.ProgressPercentage, x => x.RadialProgressBarStudyRouteAssigmnents.ProgressPercent);

            // The tint is applied once at construction, after the progress binding is in place.
            RadialProgressBarStudyRouteAssigmnents.Image.SetImageTintColor(Resource.Drawable.iconShape, Color.ParseColor("#9B9B9B"));

            var date = new CalendarDateCustomizer(CalendarDateAssignments);
            // The date block is collapsed when there is no due date, and SetData runs only when a
            // value exists to read.
            CalendarDateAssignments.SetVisibility(ViewModel.DueDateTime.HasValue);

            if (ViewModel.DueDateTime.HasValue)
            {
                date.SetData(ViewModel.DueDateTime.Value, ViewModel.DueTypeDisplay);
            }

            // The list is looked up by id, because this field is a plain field and not a property
            // picked up by control wire-up.
            AssignmentCompetenciesList = View.FindViewById<ListView>(Resource.Id.studyRouteUnitAssignmentListView);
            // The non-recycling adapter builds one competency row per item, passing the same
            // context and the list as the parent.
            var adapter = new NonRecyclingListAdapter<CompetencyDtoViewModel>(
                ViewModel.Competencies,
                (v, p) => new StudyRouteUnitAssignmentCompetenciesItemView(v, ctx, p)
            );

            AssignmentCompetenciesList.Adapter = adapter;
            // This runs after the adapter is set, so the height can be measured from the real rows
            // and the list does not have to scroll inside its parent.
            AssignmentCompetenciesList.AdjustHeightToChildren();
        
        }
    }
}
