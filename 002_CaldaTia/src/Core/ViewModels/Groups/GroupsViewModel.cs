/*
 * Backs the groups list page. It stores which tab to open from the navigation parameter, offers a
 * command that opens the group editor in create mode, and opens a group's feed by id.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.Environment;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Environment;
using StudentEngage.Models;
using DynamicData;
using System.Reactive;
using System.Reactive.Linq;
using CaldaTia.Core.Helper;
using StudentEngage.Models.Dto.Groups;
using StudentEngage.Models.Dtos.Groups;
using Refit;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Groups
{
    public class GroupsViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the tab enum from GroupsNavigationParameter as an int for binding.
        /// </summary>
        [Reactive]
        public int SelectedGroupTab { get; set; }

        public ReactiveCommand<Unit, Unit> NavigateToCreateGroupCommand { get; set; }

        public GroupsViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;

            ToolBarTitle = AppResources.GroupsTitle;

            // Passes GroupId 0 to the same UpdateGroup page that the group menu opens with a real
            // id.
            NavigateToCreateGroupCommand = CreateNavigationCommand(AppPage.UpdateGroup, new UpdateGroupNavigationParameter
            {
                GroupId = 0
            });
        }

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
   
            var parameter = store.Get<GroupsNavigationParameter>();
            // The parameter must already be in the store, because its SelectedTab is read without
            // a null check.
            SelectedGroupTab = (int)parameter.SelectedTab;
        }

        public void NavigateToGroupDetails(int groupId)
        {
   
            // Only the id is passed to the feed page, which gets its group data from elsewhere.
            NavigationService.NavigateTo(AppPage.GroupFeed,
                         new GroupFeedNavigationParameter
                         {
                             GroupId = groupId
                         });
        }
    }
}
