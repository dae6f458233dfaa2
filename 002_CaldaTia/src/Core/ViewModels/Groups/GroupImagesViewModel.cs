/*
 * Sets up the group images screen: a back button, the localized group images title, and the text
 * shown when the list is empty. It declares no data or commands of its own.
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
using CaldaTia.Network;
using AutoMapper;
using Newtonsoft.Json.Converters;
using System.Net.Http;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Groups
{
    public class GroupImagesViewModel : ViewModelBase
    {
       
        /// <summary>
        /// The base view model shows this text in its empty state whenever the page has nothing to
        /// list.
        /// </summary>
        public override string EmptyViewTitle => AppResources.NoGroupImages;

        public GroupImagesViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            ToolBarTitle = AppResources.GroupImages;
        }
    }
}
