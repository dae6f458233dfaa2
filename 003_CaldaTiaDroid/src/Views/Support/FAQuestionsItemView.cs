/*
 * Holds one FAQ question row in a recycler view, showing the question's title and reporting taps
 * to the listener by row position.
 */
using System;
using Android.Views;
using Android.Widget;
using ReactiveUI;
using ReactiveUI.AndroidX;
using CaldaTia.Core.ViewModels.Dto;

namespace CaldaTia.Droid.Views.Support
{
    public class FAQuestionsItemView : ReactiveRecyclerViewViewHolder<FAQQuestionsDtoViewModel>
    {
        public TextView DisplayNameTextView { get; set; }

        public FAQuestionsItemView(View itemView, Action<int> listener) : base(itemView)
        {
            // Controls are wired up before the binding, which needs DisplayNameTextView to be set.
            this.WireUpControls();

            SetBindings();

            // LayoutPosition is read when the tap happens, so it matches the row's current place
            // in the list.
            itemView.Click += (sender, e) => listener(LayoutPosition);
        }

        private void SetBindings()
        {
            this.OneWayBind(ViewModel, v => v.Title, v => v.DisplayNameTextView.Text);
        }
    }
}
