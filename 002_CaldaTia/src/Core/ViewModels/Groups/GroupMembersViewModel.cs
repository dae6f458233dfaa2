/*
 * Sets up the group members screen: a back button, the localized participants title, and the text
 * shown when no members are listed.
 */
using ReactiveUI;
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
using System.Web;
using CaldaTia.Core.MessageBusEvents;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Groups
{
    public class GroupMembersViewModel : ViewModelBase
    {

        /// <summary>
        /// This text replaces the base empty-view title for this screen only.
        /// </summary>
        public override string EmptyViewTitle => AppResources.NoGroupMembers;

        public GroupMembersViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.ParticipantsTitle;
        }
    }
}
