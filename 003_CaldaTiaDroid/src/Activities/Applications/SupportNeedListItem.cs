/*
 * Shows one support-need requirement as a single text tile, using the simple text tile layout
 * inflated by the base class.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using StudentEngage.Models.Applications;

namespace CaldaTia.Droid.Activities.Applications
{
    public class SupportNeedListItem : ReactiveUI.ReactiveViewHost<SupportNeedRequirementDtoViewModel>
    {
        public TextView SimpleTextListTile_Text { get; private set; }

        public SupportNeedListItem(SupportNeedRequirementDtoViewModel viewModel, Context ctx, ViewGroup parent)
            : base(ctx, Resource.Layout.simple_text_list_tile, parent, false, true)
        {
            this.ViewModel = viewModel;

            // This property is never assigned here; the base constructor's auto-wireup fills it
            // from the matching layout ID. The description is copied once, not bound.
            SimpleTextListTile_Text.Text = viewModel.Description;
        }
    }
}
