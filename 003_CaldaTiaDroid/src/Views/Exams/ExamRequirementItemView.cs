/*
 * Shows one support-need requirement as a row by inflating the requirement item layout, without
 * attaching it to the parent, and putting the view model's description into a single text view.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto;

namespace CaldaTia.Droid.Views.Exams
{
    public class ExamRequirementItemView : ReactiveViewHost<SupportNeedRequirementDtoViewModel>
    {
        public TextView SupportRequirementsItem { get; private set; }

        public ExamRequirementItemView(SupportNeedRequirementDtoViewModel viewModel,
                                    Context ctx,
                                    ViewGroup parent)
            : base(ctx, Resource.Layout.examRequirementItemView, parent, attachToRoot: false)
        {
            ViewModel = viewModel;

            // Bind is two-way, so text written into the view would also flow back into
            // Description; the text view is found by its property name when the base class wires
            // up controls.
            this.Bind(ViewModel, vm => vm.Description, x => x.SupportRequirementsItem.Text);
        }
    }
}
