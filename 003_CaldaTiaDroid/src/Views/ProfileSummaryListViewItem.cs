/*
 * Shows one profile summary row with its name, mutual connection text and circular avatar. A
 * checkmark or grey outline icon follows the view model's IsSelected value. Tapping the avatar
 * passes the profile's ID to a callback from the caller, separate from selection, which the view
 * model holds.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using CaldaTia.Core.ViewModels.Dto.Groups;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure;
using ReactiveUI;

namespace CaldaTia.Droid.Views
{
    public class ProfileSummaryListViewItem : ReactiveViewHost<ApiProfileSummaryDtoViewModel>
    {
        public TextView NameTextView{ get; set; }
        public TextView ConnectionsTextView { get; set; }
        public ImageView ProfileImageView { get; set; }
        public ImageView ItemActionImageView { get; set; }


    public ProfileSummaryListViewItem(ApiProfileSummaryDtoViewModel viewModel, Context context, Android.Views.ViewGroup parent, System.Action<int> profileSelectedAction) : base(context, Resource.Layout.profile_summary_list_item, parent)
        {

            ViewModel = viewModel;
            // The two drawables are captured once and shared by the initial icon and every
            // IsSelected update.
            int selectedImage = Resource.Drawable.checkmark;
            int unselectedImage = Resource.Drawable.circle_outline_light_gray;

            // Sets the unselected icon before any binding runs, so the icon has an image before
            // the first IsSelected value arrives.
            this.ItemActionImageView.SetImageResource(unselectedImage);
            this.OneWayBind(ViewModel, x => x.DisplayName, x => x.NameTextView.Text);
            this.OneWayBind(ViewModel, x => x.MutualConnectionText, x => x.ConnectionsTextView.Text);

            // Unlike the other rows, there is no null filter here, so every emitted URL, null
            // included, is handed to LoadMediumCircularImage together with its default image.
            this.WhenAnyValue(x => x.ViewModel.ImageURL)
                .Subscribe(url => {
                        this.ProfileImageView.LoadMediumCircularImage(url, Resource.Drawable.default_profile_image);
                    });

            this.ItemActionImageView.Visibility = Android.Views.ViewStates.Visible;
            // Each IsSelected value swaps the icon and tints it with the primary colour only when
            // selected. For example, true gives a tinted checkmark and false gives the grey
            // outline.
            this.WhenAnyValue(x => x.ViewModel.IsSelected)
                .Subscribe(selected =>
                {
                    var resourceId = selected ? selectedImage : unselectedImage;
                    this.ItemActionImageView.SetImageResource(resourceId);
                    this.ItemActionImageView.TintWithPrimaryIf(selected);
                });

            // ViewModel.ID is read at click time, so the callback gets the ID of whatever view
            // model the row holds when it is tapped.
            this.ProfileImageView.OnClick(() =>{profileSelectedAction(this.ViewModel.ID);});
        }
    }
}
