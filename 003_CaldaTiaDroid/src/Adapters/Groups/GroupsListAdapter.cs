using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Groups;
using CaldaTia.Core.Environment;
using CaldaTia.Droid.Activities.Groups;
using CaldaTia.Droid.Infrastructure;
using CaldaTia.Droid.ViewHolders.Groups;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Adapters.Groups
{
    /// <summary>
    /// One tab's rows of the groups screen: of all the groups the screen holds, those of this
    /// tab's kind (the user's groups, invitations, or suggestions). Tapping a row opens the group;
    /// an invitation's row accepts or declines it, a suggestion's row joins the group (asking a
    /// private group's password).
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
                view.FindViewById<Button>(Resource.Id.group_accept).Text = AppResources.Accept;
                view.FindViewById<Button>(Resource.Id.group_decline).Text = AppResources.Decline;
                view.FindViewById(Resource.Id.group_accept).Click += (sender, e) => Answer(view, Api.AcceptGroupInvite);
                view.FindViewById(Resource.Id.group_decline).Click += (sender, e) => Answer(view, Api.RejectGroupInvite);
                view.FindViewById(Resource.Id.group_join).Click += (sender, e) => Join(view);
            }

            new GroupItemViewHolder().Bind(view, _items[position]);
            var invite = GroupListItemType == GroupListTypes.Invite;
            view.FindViewById(Resource.Id.group_accept).Visibility = invite ? ViewStates.Visible : ViewStates.Gone;
            view.FindViewById(Resource.Id.group_decline).Visibility = invite ? ViewStates.Visible : ViewStates.Gone;
            view.FindViewById(Resource.Id.group_join).Visibility = GroupListItemType == GroupListTypes.Suggested ? ViewStates.Visible : ViewStates.Gone;
            return view;
        }

        private static TorrarelApi Api => AppEnvironment.Current.TorrarelApi;

        private ApiGroupDTO GroupOf(View row) => _items.FirstOrDefault(g => g.ID.ToString() == row.Tag?.ToString());

        private async void Answer(View row, Func<int, Task<bool>> answer)
        {
            var group = GroupOf(row);
            if (group != null && await answer(group.ID))
                await _activity.Refresh();
        }

        /// <summary>
        /// Joins the row's group; a private group's password is asked first (the dialog is not
        /// awaited: its OK joins), and a wrong one is refused.
        /// </summary>
        private void Join(View row)
        {
            var group = GroupOf(row);
            if (group?.Private == true)
                _ = AppEnvironment.Current.DialogService.ShowDialogWithOneEditField(p => Join(group.ID, p), group.GroupName, AppResources.Password, "", true);
            else if (group != null)
                Join(group.ID, "");
        }

        private async void Join(int groupId, string password)
        {
            var joined = await Api.JoinGroup(groupId, password);
            if (joined == true)
                await _activity.Refresh();
            else if (joined == false)
                Toast.MakeText(_activity, Resource.String.group_wrong_password, ToastLength.Short).Show();
        }
    }
}
