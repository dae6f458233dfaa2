/*
 * Shows one profile's connections in three tabs by connection status, with an optional search
 * filter. ReadNavigationParameter sets the profile and tab. Those properties, SearchText and
 * Reload all feed one reactive pipeline that calls Load. Load switches the shared provider to the
 * current tab's status and fetches the list, and the result replaces Connections on the main
 * thread. IsBusy is raised in Load and cleared when a result arrives.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Profile;
using CaldaTia.Core.DataProviders.Connection;
using CaldaTia.Core.Domain;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.ViewModels.Connections
{
    public class ConnectionsViewModel : ViewModelBase
    {
        public override string EmptyViewTitle => Localization.Resources.AppResources.ZeroState_Users;

        [Reactive] public int ProfileId { get; set; }
        [Reactive] public int PagerIndex { get; set; }
        [Reactive] public bool IsCurrentProfileId { get; set; }
        [Reactive] public bool IsSearchEnabled { get; set; }
        [Reactive] public bool IsBusy { get; set; }
        [Reactive] public string SearchText { get; set; }

        /// <summary>The statuses of the tabs (PagerIndex): connected, waiting for this profile, sent by it.</summary>
        public static readonly ConnectionStatus[] TabStatuses = { ConnectionStatus.Connected, ConnectionStatus.Pending, ConnectionStatus.Requested };

        public ObservableCollection<ApiConnectionDTO> Connections { get; } = new ObservableCollection<ApiConnectionDTO>();

        public ReactiveCommand<ApiConnectionDTO, Unit> OpenProfileCommand { get; }

        /// <summary>
        /// One provider serves every tab; Load sets its status right before each fetch.
        /// </summary>
        private readonly ConnectionDataProvider _provider = new ConnectionDataProvider(ConnectionStatus.Connected);
        private readonly Subject<Unit> _reload = new Subject<Unit>();

        public ConnectionsViewModel()
        {
            ToolBarTitle = Localization.Resources.AppResources.Connections;
            TopLeftButtonState = TopLeftButtonState.Back;

            OpenProfileCommand = ReactiveCommand.Create<ApiConnectionDTO>(c =>
                NavigationService.NavigateToProfile(c.ConnectedProfileID, c.DisplayName, c.ProfileImageURL));

            // Each change of profile, tab or filter (or a reload) fetches the list again; a newer
            // fetch replaces one still running.
            this.WhenAnyValue(x => x.ProfileId, x => x.PagerIndex, x => x.SearchText).Select(_ => Unit.Default).Merge(_reload)
                .Where(_ => ProfileId != 0)
                .Select(_ => Observable.FromAsync(Load)).Switch()
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(list =>
                {
                    // The Where step above skips fetches while ProfileId is still 0, before the
                    // navigation parameter is read. The list is replaced, not merged, and a null
                    // result gives an empty list.
                    Connections.Clear();
                    foreach (var connection in list ?? new List<ApiConnectionDTO>())
                        Connections.Add(connection);
                    IsBusy = false;
                });
        }

        public void Reload() => _reload.OnNext(Unit.Default);

        private Task<List<ApiConnectionDTO>> Load()
        {
            IsBusy = true;
            // PagerIndex indexes TabStatuses, so it must stay within 0 to 2. Only the first 100
            // connections are requested, and a null SearchText is sent as an empty string.
            _provider.UpdateConnectionsStatus(TabStatuses[PagerIndex]);
            return _provider.Get(ProfileId, new PagedQuery(0, 100), SearchText ?? "");
        }

        public void ReadNavigationParameter(INavigationParameterStore store)
        {
            var navigationParameter = store.Get<ConnectionsNavigationParameter>();
            ProfileId = navigationParameter.ProfileId;
            // CurrentProfileId comes from the base view model, so this is true when viewing one's
            // own connections.
            IsCurrentProfileId = ProfileId == CurrentProfileId;
            // A Pending type overrides the stored tab; with Connected, Pending, Requested this
            // sets PagerIndex to 1. Setting ProfileId and then PagerIndex each starts a fetch, and
            // the later one replaces the earlier.
            PagerIndex = navigationParameter.ConnectionTypeKey == ConnectionTypes.Pending ? Array.IndexOf(TabStatuses, ConnectionStatus.Pending) : navigationParameter.PagerIndex;
        }
    }
}
