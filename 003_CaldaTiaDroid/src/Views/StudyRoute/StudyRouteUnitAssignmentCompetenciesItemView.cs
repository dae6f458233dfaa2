/*
 * Shows one competency inside an assignment as a row holding its description and its result text.
 * Both are bound one way from the view model.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Droid.ViewModels.Dto.StudyRoute;

namespace CaldaTia.Droid.Views.StudyRoute
{
    public class StudyRouteUnitAssignmentCompetenciesItemView : ReactiveViewHost<CompetencyDtoViewModel>
    {
        TextView DescriptionAssignmentCompetencies { get; set; }
        TextView TextViewResult { get; set; }

        public StudyRouteUnitAssignmentCompetenciesItemView(CompetencyDtoViewModel viewModel,
                                                            Context ctx,
                                                            ViewGroup parent)
            : base(ctx, Resource.Layout.studyRouteUnitAssignmentCompetenciesCardView, parent, attachToRoot: false)
        {
            ViewModel = viewModel;

            // Each binding updates its label whenever the view model raises a change for that
            // property.
            this.OneWayBind(ViewModel, vm => vm.Description, x => x.DescriptionAssignmentCompetencies.Text);
            this.OneWayBind(ViewModel, vm => vm.Result, x => x.TextViewResult.Text);
        }
    }
}
