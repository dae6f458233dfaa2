/*
 * Shows one enquiry category as a selectable row with a label and a radio-button icon. The icon
 * switches between the selected and unselected images, and takes the primary tint, as the view
 * model's IsSelected changes.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Views.Support
{
    public class SelectEnquiryCategoryView : ReactiveViewHost<LogEnquiryDtoViewModel>
    {
        public TextView NameTextView { get; set; }
        public ImageView ItemActionImageView { get; set; }

        public SelectEnquiryCategoryView(LogEnquiryDtoViewModel viewModel, Context context, ViewGroup parent)
            : base(context, Resource.Layout.selectEnquiryCategoryItemView, parent, attachToRoot: false)
        {
            ViewModel = viewModel;

            var selectedImage = Resource.Drawable.icon_radio_button_selected;
            var unselectedImage = Resource.Drawable.icon_radio_button_unselected;

            // The unselected image is set first so the row shows a radio button even before the
            // selection subscription fires.
            ItemActionImageView.SetImageResource(unselectedImage);

            this.OneWayBind(ViewModel, x => x.Label, x => x.NameTextView.Text);

            ItemActionImageView.Visibility = ViewStates.Visible;

            // This fires at once with the current IsSelected value and again on every change, so
            // the icon always matches the selection.
            this.WhenAnyValue(x => x.ViewModel.IsSelected)
                .Subscribe(selected =>
                {
                    var imageResource = selected ? selectedImage : unselectedImage;
                    ItemActionImageView.SetImageResource(imageResource);
                    // The primary tint is applied only when the row is selected; the extension is
                    // called with false otherwise.
                    ItemActionImageView.TintWithPrimaryIf(selected);
                });
        }
    }
}
