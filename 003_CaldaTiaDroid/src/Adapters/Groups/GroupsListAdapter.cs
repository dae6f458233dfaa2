using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Groups;
using CaldaTia.Droid.Activities.Groups;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.ViewHolders.Groups;

namespace CaldaTia.Droid.Adapters.Groups
{
    /// <summary>
    /// One tab's rows of the groups screen: of all the groups the screen holds, those of this
    /// tab's kind (the user's groups, invitations, or suggestions). Tapping a row opens the group.
    /// </summary>
    public class GroupsListAdapter : BaseAdapter
    {
        private readonly GroupsActivity _activity;
        private List<ApiGroupDTO> _allGroups = new List<ApiGroupDTO>();
        private List<ApiGroupDTO> _items = new List<ApiGroupDTO>();

        public GroupsListAdapter(GroupsActivity activity)
        {
            _activity = activity;
        }

        /// <summary>
        /// Raised after UpdateData has replaced the rows.
        /// </summary>
        public event EventHandler DataUpdated;

        public GroupListTypes GroupListItemType { get; set; } = GroupListTypes.Current;

        public override int Count => _items.Count;

        public override Java.Lang.Object GetItem(int position) => null;

        public override long GetItemId(int position) => _items[position].ID;

        public void UpdateData(List<ApiGroupDTO> groups)
        {
            _allGroups = groups ?? new List<ApiGroupDTO>();
            NotifyDataSetChanged();
            DataUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Re-selects this tab's groups from the shared list (which load-more may have grown).
        /// </summary>
        public override void NotifyDataSetChanged()
        {
            _items = _allGroups.Where(IsOfThisTab).ToList();
            base.NotifyDataSetChanged();
        }

        private bool IsOfThisTab(ApiGroupDTO group)
        {
            switch (GroupListItemType)
            {
                case GroupListTypes.Current:
                    return (group.Status & (GroupMembershipStatus.Member | GroupMembershipStatus.Admin)) != 0;
                case GroupListTypes.Invite:
                    return (group.Status & GroupMembershipStatus.Invited) != 0;
                case GroupListTypes.Suggested:
                    return (group.Status & GroupMembershipStatus.Suggested) != 0;
                default:
                    return false;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            if (view == null)
            {
                view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.group_list_item, parent, false);
                view.Click += (sender, e) =>
                {
                    // The row's tag holds the id of the group it shows now.
                    if (int.TryParse(view.Tag?.ToString(), out var groupId))
                        _activity?.ViewModel?.NavigateToGroupDetails(groupId);
                };
            }

            new GroupItemViewHolder().Bind(view, _items[position]);
            return view;
        }
    }
}
