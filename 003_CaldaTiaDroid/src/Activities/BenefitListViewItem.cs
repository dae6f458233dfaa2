/*
 * Builds one row of the benefits list from the benefit_list_item layout: the constructor inflates
 * the row, takes its view model and binds the name and dates one way, with the end date's
 * visibility following IsEndsAtDisplayVisible, while the picture reloads on each ImageURL change.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using System;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Droid.Infrastructure.Extensions;

namespace CaldaTia.Droid.Activities
{
    /// <summary>
    /// A row of the benefits list: the benefit's picture, name, and when it starts and ends (the
    /// end only when there is one).
    /// </summary>
    public class BenefitListViewItem : ReactiveViewHost<ApiBenefitPreviewViewModel>
    {
        public ImageView BenefitImageView { get; set; }
        public TextView BenefitNameTextView { get; set; }
        public TextView BenefitStartsAtTextView { get; set; }
        public TextView BenefitEndsAtTextView { get; set; }

        /// <summary>
        /// The base inflates the layout against parent without attaching it and, with the last
        /// argument true, fills the view properties from ids matching their names.
        /// </summary>
        public BenefitListViewItem(Context context, ApiBenefitPreviewViewModel viewModel, ViewGroup parent)
            : base(context, Resource.Layout.benefit_list_item, parent, false, true)
        {
            ViewModel = viewModel;

            this.OneWayBind(ViewModel, vm => vm.Name, v => v.BenefitNameTextView.Text);
            this.OneWayBind(ViewModel, vm => vm.StartsAtDisplay, v => v.BenefitStartsAtTextView.Text);
            this.OneWayBind(ViewModel, vm => vm.EndsAtDisplay, v => v.BenefitEndsAtTextView.Text);
            this.OneWayBind(ViewModel, vm => vm.IsEndsAtDisplayVisible, v => v.BenefitEndsAtTextView.Visibility, x => x.ToVisibility());
            this.WhenAnyValue(x => x.ViewModel.ImageURL)
                .Subscribe(url => BenefitImageView.LoadMediumCircularImage(url, Resource.Drawable.tile_blank));
        }
    }
}
