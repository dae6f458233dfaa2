/*
 * Shows a support need as one line of plain text, set once from the view model's Description.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.Extensions;
using Color = Android.Graphics.Color;
using Android.Widget;

namespace CaldaTia.Droid.Views
{
    public class SupportNeedListItem : ReactiveViewHost<SupportNeedRequirementDtoViewModel>
    {
        public TextView SimpleTextListTile_Text { get; private set; }

        public SupportNeedListItem(SupportNeedRequirementDtoViewModel viewModel, Context ctx, ViewGroup parent) : base(ctx, Resource.Layout.simple_text_list_tile, parent,false, true)
        {
            this.ViewModel = viewModel;
            // This is a one-time copy, not a binding, so later changes to Description do not show
            // in the row.
            this.SimpleTextListTile_Text.Text = viewModel.Description;
        }
    }

   
}
