/*
 * Shows a group's members as a paged list. OnCreate hands the list base the view model, row
 * layout, row holder and empty-view icon. The base then gets pages through Fetch and turns each
 * fetched DTO into a row view model through ToItem.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Common;
using CaldaTia.Core.Services.Groups;
using CaldaTia.Core.ViewModels.Dto.Groups;
using CaldaTia.Core.ViewModels.Groups;
using CaldaTia.Droid.ViewHolders.Groups;

namespace CaldaTia.Droid.Activities.Groups
{
    /// <summary>The members of a group (AppPage.ViewGroupMembers), through GroupMembershipService; a row opens the profile.</summary>
    [Activity(Label = "Group members", ScreenOrientation = ScreenOrientation.Portrait)]
    public class GroupMembersActivity : GroupListActivityBase<GroupMembersViewModel, UserProfileSummaryDTO, UserProfileSummaryDtoViewModel>
    {
        private readonly GroupMembershipService _service = new GroupMembershipService();

        protected override void OnCreate(Bundle savedInstanceState) =>
            OnCreateList(savedInstanceState, new GroupMembersViewModel(), Resource.Layout.group_members_item, view => new GroupMembersViewHolder(view), Resource.Drawable.ic_result_profileimage);

        /// <summary>
        /// Each page comes from the service for the group the base holds in GroupId, offset by the
        /// skip count the base passes in.
        /// </summary>
        protected override Task<ProgressivelyLoaded<UserProfileSummaryDTO>> Fetch(int skip) => _service.GetGroupMembers(GroupId, skip);

        protected override UserProfileSummaryDtoViewModel ToItem(UserProfileSummaryDTO dto) => new UserProfileSummaryDtoViewModel(dto);
    }
}
