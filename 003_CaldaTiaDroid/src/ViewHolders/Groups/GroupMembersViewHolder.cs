/*
 * Binds one group member row to a profile view model and shows either the member's image and name
 * or a placeholder block for items the viewer can't see. Bindings are set once in the constructor
 * and follow each ViewModel the recycler assigns, so a reused holder refreshes itself.
 */
using Android.Views;
using Android.Widget;
using ReactiveUI;
using ReactiveUI.AndroidX;
using System;
using System.Reactive;
using CaldaTia.Core.ViewModels.Dto.Groups;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.ViewHolders.Groups
{
    public class GroupMembersViewHolder : ReactiveRecyclerViewViewHolder<UserProfileSummaryDtoViewModel>
    {
        public ImageView UserImageView { get; set; }
        public TextView UserNameTextView { get; set; }

        public LinearLayout UnviewableItemsLayout { get; set; }
        public TextView RestrictedTextView1 { get; set; }
        public TextView RestrictedTextView2 { get; set; }

        public GroupMembersViewHolder(View itemView) : base(itemView)
        {
            // Fills the public view properties from the layout by matching their names to resource
            // ids, so it must run before SetBinding uses them.
            this.WireUpControls();

            SetBinding();
        }

        private void SetBinding()
        {
            this.WhenAnyValue(x => x.ViewModel.ImageUrl)
                .Subscribe(x => UserImageView.LoadSmallProfileImage(x));

            this.OneWayBind(ViewModel, v => v.DisplayName, v => v.UserNameTextView.Text);
            this.BindCommand(ViewModel, x => x.NavigateToProfileCommand, x => x.View);

            this.WhenAnyValue(x => x.ViewModel.Id)
                .Subscribe(x => UpdateViews(x));
        }

        private void UpdateViews(int userId)
        {
            UserImageView.Visibility = ViewStates.Visible;
            UserNameTextView.Visibility = ViewStates.Visible;

            UnviewableItemsLayout.Visibility = ViewStates.Gone;

            // A negative id marks the placeholder row. Visibilities are reset first so that a
            // reused holder that last showed a placeholder shows the member again.
            if (userId < 0)
            {
                UserImageView.Visibility = ViewStates.Gone;
                UserNameTextView.Visibility = ViewStates.Gone;

                UnviewableItemsLayout.Visibility = ViewStates.Visible;

                if (ViewModel.OnlyUnviewableItems)
                {
                    RestrictedTextView1.Text = AppResources.LikesUnableToViewLine1;
                    RestrictedTextView2.Text = AppResources.LikesUnableToViewLine2;
                }
                else
                {
                    // With NumUnviewableItems of 3, for example, the 3 is formatted into the first
                    // restricted line.
                    RestrictedTextView1.Text = string.Format(AppResources.LikesRestrictedLine1, ViewModel.NumUnviewableItems);
                    RestrictedTextView2.Text = AppResources.LikesRestrictedLine2;
                }
            }
        }
    }
}
