/*
 * Holds one FAQ category row in a recycler view, showing the category's display name and reporting
 * taps by position.
 */
using System;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using ReactiveUI.AndroidX;
using CaldaTia.Core.ViewModels.Dto;

namespace CaldaTia.Droid.Views.Support
{
    public class FAQCategoryItemView: ReactiveRecyclerViewViewHolder<FAQCategoryDtoViewModel>
    {
        public TextView DisplayNameTextView { get; set; }

        public FAQCategoryItemView(View itemView, Action<int> listener) : base(itemView)
        {
            // WireUpControls fills DisplayNameTextView from the item view, and it must run before
            // the binding refers to it.
            this.WireUpControls();

            SetBindings();

            // The handler reads LayoutPosition at tap time, so the listener gets the row's current
            // position, not the one it had when it was created.
            itemView.Click += (sender, e) => listener(LayoutPosition);
        }

        private void SetBindings()
        {
            this.OneWayBind(ViewModel, v => v.DisplayName, v => v.DisplayNameTextView.Text);
        }
    }
}
