using Android.Views;
using Android.Widget;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.CustomViews;

namespace CaldaTia.Droid.ViewBinders
{
    /// <summary>
    /// A fee row: its description on the left and its amount on the right, with the due date
    /// under them when the fee has one.
    /// </summary>
    public static class FeeItemView
    {
        public static View Create(FeesDtoViewModel viewModel, ViewGroup parent, bool showDueDate)
        {
            var row = new LinearLayout(parent.Context) { Orientation = Orientation.Vertical };

            var fee = new TwoPartTextView(parent.Context);
            fee.LeftText.Text = viewModel.Description ?? viewModel.Code ?? string.Empty;
            fee.RightText.Text = viewModel.ValueDisplay;
            row.AddView(fee);

            if (showDueDate && viewModel.DueDateTime.HasValue)
            {
                row.AddView(new TextView(parent.Context) { Text = viewModel.DueDateTime.Value.ToString("d MMMM yyyy") });
            }

            row.ContentDescription = fee.LeftText.Text + ", " + fee.RightText.Text;
            return row;
        }
    }
}
