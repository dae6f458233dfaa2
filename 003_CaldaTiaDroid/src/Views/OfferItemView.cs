/*
 * Shows one offer row, binding the offer type one way into the card button's text and the expiry
 * display string into the right-hand part of the two-part text view.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using CaldaTia.Core.ViewModels.Dto;
using ReactiveUI;
using CaldaTia.Droid.Infrastructure.CustomViews;

namespace CaldaTia.Droid.Views
{
    public class OfferItemView : ReactiveViewHost<OfferDtoViewModel>
    {
        public TextButtonWithTextInCardView OfferType { get; private set; }
        public TwoPartTextView OfferExpiryDateTime { get; private set; }

        /// <summary>
        /// The trailing false and true tell ReactiveUI not to attach to the parent and to auto-wire
        /// the properties from layout views whose ids match their names.
        /// </summary>
        public OfferItemView(OfferDtoViewModel viewModel, Context ctx, ViewGroup parent) : base(ctx, Resource.Layout.offer_item_view, parent,false,true)
        {
            this.ViewModel = viewModel;

            this.OneWayBind(this.ViewModel, x => x.OfferType, v => v.OfferType.ButtonText.Text);
            this.OneWayBind(this.ViewModel, x => x.ExpiryDateDisplay, v => v.OfferExpiryDateTime.RightText.Text);
        }    
    }
}
