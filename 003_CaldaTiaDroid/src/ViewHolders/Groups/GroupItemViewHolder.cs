/*
 * Fills a group row with the group's circular image, its name and a private-group icon, then tags
 * the row with the group id as a string.
 */
using Android.Views;
using Android.Widget;
using StudentEngage.Models.Dtos.Groups;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Droid.Infrastructure.Utilities;
using CaldaTia.Droid.ViewHolders.Base;

namespace CaldaTia.Droid.ViewHolders.Groups
{
    class GroupItemViewHolder : BaseViewHolder<ApiGroupDTO>
    {
        private ImageView _groupImage;
        private TextView _groupName;

        public override void Bind(View container, ApiGroupDTO data)
        {
            _groupImage = FindImageView(container, Resource.Id.group_image);
            _groupName = FindTextView(container, Resource.Id.group_name);

            _groupImage.LoadMediumCircularImage(data.GroupImageURL);
            _groupName.Text = data.GroupName;
            // Public groups pass 0 for the end drawable, which clears any private icon a recycled
            // row still shows.
            _groupName.SetCompoundDrawablesWithIntrinsicBounds(0, 0, data.Private ? Resource.Drawable.ic_icon_private_group : 0, 0);
            container.Tag = data.ID.ToString();
        }
    }
}
