/*
 * Renders one row of a likes list. Tapping the row runs the view model's profile navigation
 * command, and the display name is bound one way into the name text. The avatar loads each time a
 * non-null image URL arrives. UserId decides which of two layouts is visible: a normal row with
 * avatar and name, or a restricted row that reports how many items can't be viewed.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using Android.Content;
using ReactiveUI;
using CaldaTia.Core.ViewModels.Dto.General;
using CaldaTia.Core.ViewModels.Dto.Groups;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.Views.Base;
using CaldaTia.Localization.Resources;
using CaldaTia.Core.ViewModels;

namespace CaldaTia.Droid.Views
{
    public class LikesListViewItem : BaseReactiveViewHost<ApiLikeDtoViewModel>
    {
        public Android.Widget.ImageView ProfileImageView { get; set; }
        public Android.Widget.TextView UserNameTextView { get; set; }

        public Android.Widget.LinearLayout UnviewableItemsLayout { get; set; }
        public Android.Widget.TextView RestrictedTextView1 { get; set; }
        public Android.Widget.TextView RestrictedTextView2 { get; set; }

        public LikesListViewItem(Context ctx, ApiLikeDtoViewModel vm, Android.Views.ViewGroup parent) : base(ctx, 
            Resource.Layout.like_list_item, 
            parent)
        {
            ViewModel = vm;

            // The whole inflated row view is the command target, so a tap anywhere on the row runs
            // NavigateToProfileCommand.
            this.BindCommand(ViewModel, x => x.NavigateToProfileCommand, x => x.View);
            this.OneWayBind(ViewModel, x => x.DisplayName, x => x.UserNameTextView.Text);

            // WhereNotNull means LoadImageSmall is only ever called with an actual URL.
            this.WhenAnyValue(x => x.ViewModel.ProfileImageUrl)
                .WhereNotNull()
                .Subscribe(imageUrl =>
                {
                    ProfileImageView.LoadImageSmall(imageUrl, ImageShape.Circular, Resource.Drawable.user_image_placeholder);
                });

            // WhenAnyValue emits the current UserId on subscribe and again on each change, so
            // visibility is set when the row is built and redone whenever the id changes.
            this.WhenAnyValue(x => x.ViewModel.UserId)
                .Subscribe(x =>
                {
                    this.UpdateViews(x);
                });
        }

        /// <summary>
        /// Resets to the normal layout first and then overrides it for restricted rows. Without the
        /// reset, a row whose id went from negative to non-negative would keep its avatar and name
        /// hidden.
        /// </summary>
        private void UpdateViews(int userId)
        {
            this.ProfileImageView.Visibility = Android.Views.ViewStates.Visible;
            this.UserNameTextView.Visibility = Android.Views.ViewStates.Visible;
            this.UnviewableItemsLayout.Visibility = Android.Views.ViewStates.Gone;

            // A negative id marks the restricted row. For example, -1 shows the restricted layout,
            // while 0 and any positive id keep the normal row.
            if (userId < 0)
            {
                this.ProfileImageView.Visibility = Android.Views.ViewStates.Gone;
                this.UserNameTextView.Visibility = Android.Views.ViewStates.Gone;
                this.UnviewableItemsLayout.Visibility = Android.Views.ViewStates.Visible;

                // NumUnviewableItems is read only when UserId changes, so a later change to the
                // count alone does not update this text.
                this.RestrictedTextView1.Text = string.Format(AppResources.LikesRestrictedLine1, this.ViewModel.NumUnviewableItems);
                this.RestrictedTextView2.Text = AppResources.LikesRestrictedLine2;
            }

        }

    }
}
