/*
 * Holds one support enquiry row in a recycler view with four label and value pairs: enquiry
 * number, category, status and last updated. The labels are set once from localized text, the
 * values are bound one way from the view model, and a tap reports the row's position.
 */
using System;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using ReactiveUI.AndroidX;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Views.Support
{
    public class SupportEnquiryItemView : ReactiveRecyclerViewViewHolder<SupportEnquiriesDtoViewModel>
    {
        public TextView EnquiryNumberLabelTextView { get; set; }
        public TextView EnquiryNumberTextView { get; set; }

        public TextView CategoryLabelTextView { get; set; }
        public TextView CategoryTextView { get; set; }

        public TextView StatusLabelTextView { get; set; }
        public TextView StatusTextView { get; set; }

        public TextView LastUpdatedLabelTextView { get; set; }
        public TextView LastUpdatedTextView { get; set; }

        public SupportEnquiryItemView(View itemView, Action<int> listener) : base(itemView)
        {
            // The eight text views must be wired up before the labels are written or the bindings
            // are made, since both use them.
            this.WireUpControls();

            // Each label is the localized word followed by ": ", for example "Status: ", and the
            // bound value sits in the separate text view next to it.
            EnquiryNumberLabelTextView.Text = AppResources.Enquiry + ": ";
            CategoryLabelTextView.Text = AppResources.Category + ": ";
            StatusLabelTextView.Text = AppResources.Status + ": ";
            LastUpdatedLabelTextView.Text = AppResources.LastUpdated + ": ";

            SetBindings();

            // LayoutPosition is read when the tap happens, so the listener gets the row's current
            // index.
            itemView.Click += (sender, e) => listener(LayoutPosition);
        }

        private void SetBindings()
        {
            // Each value is shown through a one-way binding, so the row updates when the view
            // model raises a change for it.
            this.OneWayBind(ViewModel, v => v.EnquiryNumber, v => v.EnquiryNumberTextView.Text);
            this.OneWayBind(ViewModel, v => v.EnquiryCategory, v => v.CategoryTextView.Text);
            this.OneWayBind(ViewModel, v => v.Status, v => v.StatusTextView.Text);
            this.OneWayBind(ViewModel, v => v.LastModified, v => v.LastUpdatedTextView.Text);
        }
    }
}
