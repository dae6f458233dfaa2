/*
 * Fills a member search row with a small profile image, a formatted name and title, and a mutual
 * connections line, then tags the row with the member id as a string. Views are looked up again
 * from the passed container on every Bind.
 */
using Android.Views;
using Android.Widget;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.ViewHolders.Base;

namespace CaldaTia.Droid.ViewHolders.Groups
{
    class GroupMemberSearchViewHolder : BaseViewHolder<ApiProfileSummaryDTO>
    {
        private ImageView _profileImage;
        private TextView _displayName;
        private TextView _connectionText;
        private ImageView _actionButtonImage;

        public override void Bind(View container, ApiProfileSummaryDTO data)
        {
            _profileImage = FindImageView(container, Resource.Id.profile_image);
            _displayName = FindTextView(container, Resource.Id.member_name);
            _connectionText = FindTextView(container, Resource.Id.member_position);
            _actionButtonImage = FindImageView(container, Resource.Id.action_button_image);

            _profileImage.LoadSmallProfileImage(data.ImageURL);
            // TextFormatted is used so the span styling from GetSpannableNameAndTitle is kept.
            _displayName.TextFormatted = Utils.GetSpannableNameAndTitle(data.DisplayName, data.Title);
            _connectionText.Text = StringHelper.GetMutualConnectionsString(data.MutualConnections);
            container.Tag = data.ID.ToString();
        }
    }
}
