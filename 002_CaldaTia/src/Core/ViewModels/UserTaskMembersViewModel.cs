/*
 * Edits the member list of a task. In AddMembers mode, changes to the search text, once a board is
 * known, ask the API for suggested users, mark those already in CurrentMembers and show them; in
 * RemoveMembers mode no search is made. Tapping a member toggles it in CurrentMembers, and the
 * confirmation command sends the edited task and closes the page when the API accepts it.
 * ReadNavigationParameter takes the TaskId from the navigation store.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models.Dtos.UserTasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.ViewModels.Dto;
using CaldaTia.Localization.Resources;
using Unit = System.Reactive.Unit;

namespace CaldaTia.Core.ViewModels;

public class UserTaskMembersViewModel : UserTaskEditViewModelBase
{
    /// <summary>
    /// Fixed at construction; chooses between search-and-toggle behaviour and toggle-only
    /// behaviour.
    /// </summary>
    private readonly UserTaskMembersViewModelMode _mode;
    
    /// <summary>
    /// Latest search results, replaced as a whole by each completed search.
    /// </summary>
    private ObservableCollection<UserTaskMemberDtoViewModel> SuggestedMembers;

    [Reactive]
    public string SearchString { get; set; }
    [Reactive]
    public bool IsSuggestedMembersLoaded { get; set; }
    public override string EmptyViewTitle => AppResources.NoMembers;

    public ReactiveCommand<Unit, Unit> EditMembersConfirmationCommand { get; set; }
    public ReactiveCommand<Unit, Unit> LoadSuggestedMembersCommand { get; set; }
    public ReactiveCommand<UserTaskMemberDtoViewModel, Unit> AddOrRemoveMemberCommand { get; set; }
    public ReactiveCommand<UserTaskMemberDtoViewModel, Unit> NavigateToProfileCommand { get; set; }

    public UserTaskMembersViewModel(UserTaskMembersViewModelMode mode)
    {
        _mode = mode;
        TopLeftButtonState = TopLeftButtonState.Back;
        ToolBarTitle = AppResources.task_members;

        EditMembersConfirmationCommand = CheckedCommand.CreateFromTask(EditTaskMembersConfirmation);

        // IsBusy mirrors the command's running state.
        EditMembersConfirmationCommand.IsExecuting.Subscribe(x => { IsBusy = x; });

        AddOrRemoveMemberCommand = CheckedCommand.Create<UserTaskMemberDtoViewModel, Unit>(AddOrRemoveMember);
        NavigateToProfileCommand = CheckedCommand.Create<UserTaskMemberDtoViewModel, Unit>(NavigateToProfile);
        LoadSuggestedMembersCommand = CheckedCommand.Create(LoadSuggestedMembers);
        
        // Emits on changes to either the search text or the board; nothing runs while BoardId is 0
        // or less, a burst of typing collapses into one search 300 ms after the last change, and
        // the result is handled on the main thread.
        this.WhenAnyValue(v => v.SearchString, w => w.BoardId)
            .Where(v => v.Item2 > 0)
            .Throttle(TimeSpan.FromMilliseconds(300))
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(x => { SuggestMembers(new Tuple<string, int>(x.Item1, x.Item2)); });

    }

    /// <summary>
    /// SuggestMembers is async void, so IsBusy is cleared here once it reaches its first await; it
    /// sets its own busy flag while fetching.
    /// </summary>
    private void LoadSuggestedMembers()
    {
        IsBusy = true;
        SuggestMembers(new Tuple<string, int>(SearchString, BoardId));
        IsBusy = false;
    }

    public void ReadNavigationParameter(INavigationParameterStore store)
    {
        var navigationParameter = store.Get<NavigationParameters.UserTaskMembersNavigationParameter>();
        TaskId = navigationParameter.TaskId;
    }

    /// <summary>
    /// In AddMembers mode, presence in CurrentMembers decides the direction and IsMember is set to
    /// match. In RemoveMembers mode IsMember is flipped first, then the member is removed if
    /// present or added back if not, so a second tap undoes the first. Removal matches by UserId,
    /// so another instance with the same id is removed.
    /// </summary>
    private Unit AddOrRemoveMember(UserTaskMemberDtoViewModel member)
    {
        switch (_mode)
        {
            case UserTaskMembersViewModelMode.AddMembers:
                if (!IsUserATaskMember(member.UserId))
                {
                    member.IsMember = true;
                    CurrentMembers.Add(member);
                }
                else
                {
                    member.IsMember = false;
                    CurrentMembers.Remove(CurrentMembers.FirstOrDefault(m => m.UserId == member.UserId));
                }

                break;
            case UserTaskMembersViewModelMode.RemoveMembers:
                member.IsMember = !member.IsMember;

                if (IsUserATaskMember(member.UserId))
                {
                    CurrentMembers.Remove(CurrentMembers.FirstOrDefault(m => m.UserId == member.UserId));
                }
                else
                {
                    CurrentMembers.Add(member);
                }

                break;
            default:
                // Any other mode value, e.g. a cast integer, throws.
                throw new ArgumentOutOfRangeException();
        }

        return Unit.Default;
    }

    private async Task EditTaskMembersConfirmation()
    {
        // On failure the page stays open with the edits intact.
        var result = await TorrarelApi.EditUserTask(GetUserTask());
        if (result)
        {
            IsSearchVisible = !result;
            NavigationService.FinishCurrentAppPage();
        }
    }

    private async void SuggestMembers(Tuple<string, int> searchTuple)
    {
        if(_mode == UserTaskMembersViewModelMode.AddMembers)
        {
            IsBusy = true;

            // The board id and search text are unpacked from the tuple built by the caller.
            var results = await TorrarelApi.SuggestTaskMembers(searchTuple.Item2, searchTuple.Item1, 0, 20);
            // A reply for a term typed over since is dropped; the newer search shows its own.
            if (searchTuple.Item1 != SearchString)
            {
                return;
            }

            if (results == null)
            {
                IsBusy = false;
                return;
            }

            // If CurrentMembers holds user 7 and the results contain user 7, that suggestion
            // appears with IsMember true.
            SuggestedMembers =
                new ObservableCollection<UserTaskMemberDtoViewModel>(results.Select(x => new UserTaskMemberDtoViewModel(x)));
            foreach (var userTaskMemberDto in SuggestedMembers.Where(x => CurrentMembers.Any(y => y.UserId == x.UserId)))
            {
                userTaskMemberDto.IsMember = true;
            }

            // ShownMembers gets its own collection built from the suggestions.
            ShownMembers = new ObservableCollection<UserTaskMemberDtoViewModel>(SuggestedMembers);
        }

        // In RemoveMembers mode nothing is fetched and only these flags change.
        IsBusy = false;
        IsSuggestedMembersLoaded = true;
    }

    private Unit NavigateToProfile(UserTaskMemberDtoViewModel member)
    {
        NavigationService.NavigateTo(AppPage.Profile,
            new NavigationParameters.ProfileNavigationParameter
            {
                ProfileId = member.UserId,
                DisplayName = member.DisplayName,
            });
        return Unit.Default;
    }

    /// <summary>
    /// Compares by UserId only, not by instance.
    /// </summary>
    public bool IsUserATaskMember(int userId)
    {
        return CurrentMembers.Any(m => m.UserId.Equals(userId));
    }
}
