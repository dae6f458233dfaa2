/*
 * Lets the user search people, pick several of them, and apply a group action to them, then hands
 * the picks back to the calling page. ReadNavigationParameter sets GroupId, SearchType and any
 * earlier picks. These decide both the search endpoint in LoadItemsAsync and the calls made in
 * SubmitAsync. Selection lives in SelectedIds, keyed by profile ID, so it outlasts paging and
 * reloads, and each loaded item takes its IsSelected from that set. With GroupId 0, searches cover
 * all users and submitting only hands the selection back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.Domain;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Extensions;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto.Groups;
using CaldaTia.Environment;
using CaldaTia.Localization.Resources;
using CaldaTia.Network;

namespace CaldaTia.Core.ViewModels.Groups
{
    public class SearchGroupPeopleViewModel : PagedListViewModelBase<ApiProfileSummaryDtoViewModel, ApiProfileSummaryDTO>
    {
        [Reactive] public int GroupId { get; set; }
        [Reactive] public MemberSearchType SearchType { get; set; }
        /// <summary>
        /// Picked profile IDs. ReadNavigationParameter may replace this with the caller's
        /// collection.
        /// </summary>
        [Reactive] public ObservableCollection<int> SelectedIds { get; set; }
        [Reactive] public bool IsDoneVisible { get; set; }

        public override string EmptyViewTitle => AppResources.NoGroupMemberFound;

        public ReactiveCommand<int, Unit> SelectListItemCommand { get; set; }
        public ReactiveCommand<int, Unit> SelectProfileCommand { get; set; }
        public ReactiveCommand<Unit, Unit> SubmitCommand { get; set; }


        public SearchGroupPeopleViewModel()
        {
            SelectedIds = new ObservableCollection<int>();
            TopLeftButtonState = TopLeftButtonState.Back;
            // Page size sent with each request.
            NumberOfRows = 20;

            SetUpDynamicData(x => x.ID.ToString(),
                y => ApiProfileSummaryConverter(y));

            this.SelectListItemCommand = ReactiveCommand.Create<int, Unit>(SelectListItem);
            this.SelectProfileCommand = ReactiveCommand.Create<int, Unit>(SelectProfile);
            this.SubmitCommand = ReactiveCommand.CreateFromTask(SubmitAsync);
        }

        private ApiProfileSummaryDtoViewModel ApiProfileSummaryConverter(ApiProfileSummaryDTO profileSummaryDTO)
        {
            var profileDtoViewModel = new ApiProfileSummaryDtoViewModel(profileSummaryDTO);
            // Marks the item if its ID was picked before, so a pick survives a reload or a later
            // page.
            profileDtoViewModel.IsSelected = SelectedIds.Any(id => id == profileDtoViewModel.ID);
            return profileDtoViewModel;
        }

        private Unit SelectListItem(int selectedIndex)
        {
            // An index past the loaded items is ignored and nothing changes.
            if (Items.Count > selectedIndex)
            {
                Items[selectedIndex].IsSelected = !Items[selectedIndex].IsSelected;

                if (Items[selectedIndex].IsSelected)
                    SelectedIds.Add(Items[selectedIndex].ID);
                else
                    SelectedIds.Remove(Items[selectedIndex].ID);

                // Looks only at loaded items, so IDs picked earlier that are not on a loaded page
                // do not show the Done button.
                this.IsDoneVisible = Items.Any(x => x.IsSelected);
            }

            return Unit.Default;
        }

        private Unit SelectProfile(int profileId)
        {
            AppEnvironment.Current.NavigationService.NavigateToProfile(profileId);
            return Unit.Default;
        }

        protected override async Task<IEnumerable<ApiProfileSummaryDTO>> GetItemsAsync(CancellationToken ct)
        {
            // A fresh load starts again from the first page, while GetMoreItems keeps the current
            // page number.
            ResetPageNumber();
            return await LoadItemsAsync();
        }

        protected override async Task<IEnumerable<ApiProfileSummaryDTO>> GetMoreItems(CancellationToken ct)
        {
            return await LoadItemsAsync();
        }

        public async Task<List<ApiProfileSummaryDTO>> LoadItemsAsync()
        {
            List<ApiProfileSummaryDTO> users = null;

            // GroupId 0 means no group: the search covers all users and SearchType is not used.
            if (this.GroupId == 0)
            {
                users = await TorrarelApi.SearchAllUsers(this.SearchTerm, new PagedQuery(this.PageNumber, this.NumberOfRows));
            }
            else
            {
                // A SearchType without a case here leaves users null, which gives an empty list.
                switch (this.SearchType)
                {
                    case MemberSearchType.GroupMembersToAdd:
                        users = await TorrarelApi.GetGroupNonMembers(this.GroupId, new PagedQuery(this.PageNumber, this.NumberOfRows), this.SearchTerm);
                        break;
                    case MemberSearchType.GroupAdminsToAdd:
                        users = await TorrarelApi.GetGroupNonAdmins(this.GroupId, new PagedQuery(this.PageNumber, this.NumberOfRows), this.SearchTerm);
                        break;
                    case MemberSearchType.GroupMembersToRemove:
                        users = await TorrarelApi.SearchGroupMembers(this.GroupId, this.SearchTerm, new PagedQuery(this.PageNumber, this.NumberOfRows));
                        break;
                    case MemberSearchType.GroupAdminsToRemove:
                        users = await TorrarelApi.SearchGroupAdmins(this.GroupId, this.SearchTerm, new PagedQuery(this.PageNumber, this.NumberOfRows));
                        break;
                }
            }

            // SetupLoadMore is given the returned count, so it is skipped when the service returns
            // null.
            if (users == null) return new List<ApiProfileSummaryDTO>();

            var noOfUsers = users.Count;
            this.SetupLoadMore(noOfUsers);

            return users;
        }

        private async Task SubmitAsync()
        {
            var setResultAndFinish = true;

            // Without a group, no API call is made and the selection is just returned. A
            // SearchType without a case here also makes no call.
            if (this.GroupId != 0)
                try
                {
                    switch (this.SearchType)
                    {
                        case MemberSearchType.GroupMembersToAdd:
                            // SelectedIds.ToList() gives each helper its own copy, so reordering
                            // inside RemoveAdminsAsync does not change SelectedIds.
                            await InviteGroupMembersAsync(this.SelectedIds.ToList(), this.GroupId);
                            break;
                        case MemberSearchType.GroupAdminsToAdd:
                            await MakeGroupAdminsAsync(this.SelectedIds.ToList(), this.GroupId);
                            break;
                        case MemberSearchType.GroupAdminsToRemove:
                            // The only case that can decline to finish. It gives false when the
                            // user cancels or when every admin was removed.
                            setResultAndFinish = await RemoveAdminsAsync(this.SelectedIds.ToList(), this.GroupId);
                            break;
                        case MemberSearchType.GroupMembersToRemove:
                            await RemoveMembersAsync(this.SelectedIds.ToList(), this.GroupId);
                            break;
                    }
                }
                catch (TorrarelApiException torrarelApiException)
                {
                    // A Forbidden response aborts the unit of work. Other API errors are shown and no
                    // result is handed back. Calls made before the failure stay applied.
                    if (torrarelApiException.Response?.ResponseCode == ResponseStatusCode.Forbidden)
                    {
                        await AppEnvironment.Current.NavigationService.AbortUnitOfWork(torrarelApiException, true);
                    }
                    else
                    {
                        setResultAndFinish = false;
                        await DialogService.ShowError(AppResources.ErrorMessage);
                    }
                }

            // Reached with true after the calls succeed, when there is no group, or after a
            // Forbidden abort. The caller receives the same SelectedIds collection.
            if (setResultAndFinish)
                Environment.NavigationService.SetResultAndFinish(AppPage.SearchGroupMembers, new SearchGroupMembersNavigationParameter
                { GroupId = this.GroupId, SelectedIds = this.SelectedIds, SearchType = this.SearchType });
        }

        

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var parameter = store.Get<SearchGroupMembersNavigationParameter>();

            this.GroupId = parameter.GroupId;
            this.SearchType = parameter.SearchType;

            if (parameter.SelectedIds != null)
                SelectedIds = parameter.SelectedIds;

            // People and Groups get their own titles, both admin search types share GroupAdmins,
            // and the member search types fall through to group_members.
            if (this.SearchType == MemberSearchType.People)
                ToolBarTitle = AppResources.FindUsers;
            else if (this.SearchType == MemberSearchType.Groups)
                ToolBarTitle = AppResources.GroupsTitle;
            else if (this.SearchType == MemberSearchType.GroupAdminsToAdd || this.SearchType == MemberSearchType.GroupAdminsToRemove)
                ToolBarTitle = AppResources.GroupAdmins;
            else
                ToolBarTitle = AppResources.group_members;
        }

        /// <summary>
        /// Like the three helpers after it, this sends one request per user in list order and
        /// awaits each request before the next.
        /// </summary>
        private async Task InviteGroupMembersAsync(List<int> ids, int groupId)
        {
            foreach (var userId in ids)
                await TorrarelApi.InviteUserToGroupTaskAsync(groupId, userId);
        }

        private async Task MakeGroupAdminsAsync(List<int> ids, int groupId)
        {
            foreach (var userId in ids)
                await TorrarelApi.AddGroupAdmin(groupId, userId);
        }

        private async Task RemoveMembersAsync(List<int> ids, int groupId)
        {
            foreach (var userId in ids)
                await TorrarelApi.RemoveGroupMember(groupId, userId);
        }

        private async Task<bool> RemoveAdminsAsync(List<int> ids, int groupId)
        {
            // Every admin is removed when all of the group's admins are picked; the loaded items
            // may be only a filtered or first page of them. The user must confirm. Answering No
            // cancels before any other call and keeps the page open.
            var removesEveryAdmin = (await TorrarelApi.SearchGroupAdmins(groupId, null, new PagedQuery(0, ids.Count + 1)))?.All(a => ids.Contains(a.ID)) == true;
            if (removesEveryAdmin)
            {
                var result = await LangDialogService.Show(AppResources.AreYouSure, AppResources.NoAdminLeftDeleteGroup,
                    AppResources.Yes, AppResources.No);
                if (result == DialogResult.Negative)
                    return false;
            }

            // Moves the current user's own ID to the end, so their admin entry is removed after
            // every other one.
            if (ids.Contains(CurrentProfileId))
            {
                ids.Remove(CurrentProfileId);
                ids.Add(CurrentProfileId);
            }

            foreach (var userId in ids)
                await TorrarelApi.RemoveGroupAdmin(groupId, userId);

            // The group now has no admins, so this opens Groups itself and returns false, which
            // stops SubmitAsync from also finishing with a result.
            if (removesEveryAdmin)
            {
                NavigateTo(AppPage.Groups, new GroupsNavigationParameter());
                return false;
            }

            return true;
        }
    }
}
