/*
 * Loads quiet-hours settings for one group, or the general notification mute settings when the
 * parameter's GroupId is null. The load command is built only after NavigationParameter is set.
 * Each result is copied into flat reactive properties for the view to bind to. UpdateMuteSettings
 * posts the edited settings and closes the page once the API returns a non-null response.
 */
using System;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.ViewModels.Base;
using StudentEngage.Models;
using System.Reactive;
using System.Threading.Tasks;
using System.Reactive.Linq;
using StudentEngage.Models.Dto.Groups;
using CaldaTia.Environment;
using CaldaTia.Network;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.ViewModels.Groups
{
    public class GroupMuteSettingsViewModel : LoadableViewModelBase<MuteSettingsDTO>
    {
        [Reactive]
        public GroupSettingsNavigationParameter NavigationParameter { get; set; }

        [Reactive]
        public int? GroupId {get;set;}

        [Reactive]
        public bool WeekendMuted { get; set; }

        [Reactive]
        public bool WeekdaysMuted { get; set; }

        [Reactive]
        public TimeSpan WeekdayStart { get; set; }

        [Reactive]
        public TimeSpan WeekdayEnd { get; set; }

        public string BottomButtonText => AppResources.update;

        public GroupMuteSettingsViewModel()
        {

            TopLeftButtonState = TopLeftButtonState.Back;

            // Each non-null assignment of NavigationParameter builds a new LoadCommand, subscribes
            // to it and starts a load. Before the first assignment no load happens.
            this.WhenAnyValue(v => v.NavigationParameter).WhereNotNull().Subscribe(n => {

                LoadCommand = ReactiveCommand.CreateFromObservable((Unit x) => TorrarelApiV2.GetMuteSettings(n.GroupId));
                LoadCommand
                    .ThrownExceptions
                    .Subscribe(async exception =>
                    {
                        // If the error is forbidden, show the error and go back
                        bool isForbidden = (exception as TorrarelApiException)?.Response?.ResponseCode == ResponseStatusCode.Forbidden;

                        if (isForbidden)
                        {
                            // Only a Forbidden response aborts the unit of work; other load errors
                            // are not acted on here.
                            await NavigationService.AbortUnitOfWork(exception, true);
                        }
                    });
                LoadCommand
                    .Subscribe(Map);

                ExecuteLoadCommand();

                // A null GroupId selects the general notifications title, and a value selects the
                // group mute title.
                ToolBarTitle = !n.GroupId.HasValue ? AppResources.NotificationsMute: AppResources.GroupMute;
            });
        }

        private void Map(MuteSettingsDTO s)
        {
            // GroupId is taken from the response, so it can differ from the navigation parameter's
            // id.
            GroupId = s.GroupId;
            WeekendMuted = s.WeekendMuted;
            WeekdaysMuted = s.WeekdaysMuted;
            WeekdayStart = s.WeekdayStart;
            WeekdayEnd = s.WeekdayEnd;
        }

        public async Task UpdateMuteSettings(MuteSettingsDTO settings)
        {
            var response = await TorrarelApi.PostMuteSettings(settings);

            if (response != null)
            {
                // The page stays open when the response is null.
                NavigationService.FinishCurrentAppPage();
            }
        }
    }
}
