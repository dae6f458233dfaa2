/*
 * Renders a competency nested under an assignment as a row of two text views: its description and
 * its result.
 */
using Android.Widget;
using Android.Content;
using Android.Views;
using ReactiveUI;
using CaldaTia.Core.Util.ReactiveUi;
using CaldaTia.Core.Views;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;

namespace CaldaTia.Droid.Activities.StudyRoute
{
    public class StudyRouteUnitAssignmentCompetenciesItemView : ReactiveViewHost<CompetencyDtoViewModel>
    {
        TextView DescriptionAssignmentCompetencies { get; set; }
        TextView TextViewResult { get; set; }

        public StudyRouteUnitAssignmentCompetenciesItemView(CompetencyDtoViewModel viewModel, Context ctx,
            ViewGroup parent)
            : base(ctx, Resource.Layout.StudyRouteUnitAssigmentsCompetenciesListElement, parent, false, true)
        {
            ViewModel = viewModel;

            // Both bindings are one-way, so description or result changes on the view model
            // refresh the texts.
            this.OneWayBind(ViewModel, vm => vm.Description, x => x.DescriptionAssignmentCompetencies.Text);
            this.OneWayBind(ViewModel, vm => vm.Result, x => x.TextViewResult.Text);
        }
    }
}
