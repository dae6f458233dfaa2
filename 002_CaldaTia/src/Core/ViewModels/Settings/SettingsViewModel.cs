/*
 * Settings screen with two states, the settings list and the language chooser, and each state sets
 * its own toolbar title. Feature toggles read and write AppEnvironment.Current directly. The
 * language list is rebuilt on every read, and the entry whose display name equals
 * ApplicationLanguage is marked selected. SetCurrentLanguage stores the new code, reinitialises
 * the main view model and saves the preference on the server when logged in, then refreshes the
 * displayed name and navigates away.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using StudentEngage.Models;
using StudentEngage.Models.Constants;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Network;
using CaldaTia.Core.NavigationParameters;
using CaldaTia.Core.Services;
using CaldaTia.Core.ViewModels.Base;
using CaldaTia.Localization.Resources;
using CaldaTia.Shared.ViewModels.Dto.Localization;

namespace CaldaTia.Core.ViewModels.Settings
{
    public class SettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// When true, GoBack from the language chooser returns true instead of switching back to
        /// the settings list.
        /// </summary>
        public bool BackToLogin = false;

        private SettingsViewState _viewState;
        private string _applicationLanguage;

        /// <summary>
        /// Every state ViewState can take needs an entry here, because HandleViewStateChanged
        /// indexes the dictionary directly and a missing key throws KeyNotFoundException. The
        /// titles are read from AppResources once, when the view model is created.
        /// </summary>
        private readonly Dictionary<SettingsViewState, string> _viewStateToToolBarTitle = new()
        {
            { SettingsViewState.Settings, AppResources.settings_title },
            { SettingsViewState.ApplicationLanguage, AppResources.ApplicationLanguage },
        };

        /// <summary>
        /// Changes raise property-changed through RaiseAndSetIfChanged, which drives
        /// HandleViewStateChanged via the WhenAnyValue subscription in the constructor.
        /// </summary>
        [Reactive]
        public SettingsViewState ViewState
        {
            get
            {
                return _viewState;
            }

            set
            {
                this.RaiseAndSetIfChanged(ref _viewState, value);
            }
        }

        [Reactive]
        public string ApplicationLanguage
        {
            get
            {
                return _applicationLanguage;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref _applicationLanguage, value);
            }
        }

        public string ApplicationVersion => AppEnvironment.Current.ApplicationContext.VersionName;

        /// <summary>
        /// Each read builds a new collection, so the selection flags reflect ApplicationLanguage as
        /// it is at that moment.
        /// </summary>
        public ReadOnlyObservableCollection<LanguageDto> SupportedLanguages => GetSupportedLanguages();

        public ReactiveCommand<Unit, Unit> NavigateToApplicationLanguageCommand { get; set; }

        public bool IsLanguageSelected { get; set; }

        public bool ApplicationProgressEnabled
        {
            get => AppEnvironment.Current.ApplicationProgressEnabled;
            set => AppEnvironment.Current.ApplicationProgressEnabled = value;
        }

        public bool TasksEnabled
        {
            get => AppEnvironment.Current.TasksEnabled;
            set => AppEnvironment.Current.TasksEnabled = value;
        }

        public bool KeyDatesEnabled
        {
            get => AppEnvironment.Current.KeyDatesEnabled;
            set => AppEnvironment.Current.KeyDatesEnabled = value;
        }

        public SettingsViewModel()
        {
            TopLeftButtonState = TopLeftButtonState.Back;
            IsToolbarVisible = true;
            // If the stored code matches none of the supported codes, GetCurrentLanguage returns
            // null and the default language name is shown instead.
            ApplicationLanguage = GetCurrentLanguage() ?? AppResources.DefaultLanguage;
            // WhenAnyValue also emits the current value at once, so the toolbar title is set for
            // the initial state too.
            this.WhenAnyValue(v => v.ViewState).Subscribe(HandleViewStateChanged);
            NavigateToApplicationLanguageCommand = CheckedCommand.Create(NavigateToChooseApplicationLanguage);
        }

        public async Task SetCurrentLanguage(string languageCode)
        {
            // The code is stored first, so the reinitialisation and GetCurrentLanguage below
            // already see the new language.
            AppEnvironment.LanguageCode = languageCode;

            if (AppEnvironment.Current.IsLoggedIn is true)
            {
                AppEnvironment.Current.ViewModelLocator.MainViewModel.ReInitializeOnLanguageChange();
                // A failure to save the preference on the server is only tracked, not rethrown, so
                // the local change and the navigation still happen.
                try
                {
                    await TorrarelApiV2.SetLanguagePref(DomainConstants.ValidateLanguageCode(languageCode));
                }
                catch (Exception ex)
                {
                    AppEnvironment.Current.AnalyticsService.TrackException(ex);
                }
            }

            // Unlike the constructor, there is no fallback here: an unsupported code leaves
            // ApplicationLanguage null.
            ApplicationLanguage = GetCurrentLanguage();
            // IsLanguageSelected picks the destination: the login language page when true,
            // otherwise Home.
            if (IsLanguageSelected is true)
            {
                NavigationService.NavigateTo(AppPage.LanguageChoiceLogin);
            }
            else
            {
                NavigationService.NavigateTo(AppPage.Home);
            }
        }

        public string GetCurrentLanguage()
        {
            var languageCode = AppEnvironment.LanguageCode;
            var names = GetSupportedLanguages();
            // Matches by code against the built-in entries; for example "cy-GB" yields the Welsh
            // display name, and an unlisted code gives null.
            var name = names.FirstOrDefault(item => languageCode == item.LangaugeCode);
            return name?.Name;
        }

        private ReadOnlyObservableCollection<LanguageDto> GetSupportedLanguages()
        {
            var list = new List<LanguageDto>
            {
                new LanguageDto { Name = AppResources.DefaultLanguage, LangaugeCode = "en-GB", },
                new LanguageDto { Name = AppResources.MaoriLanguage, LangaugeCode = "mi-NZ" },
                new LanguageDto { Name = AppResources.WelshLanguage, LangaugeCode = "cy-GB" },
            };

            foreach (var item in list)
            {
                // Compares display names rather than codes, because ApplicationLanguage holds the
                // display name.
                item.IsSelected = item.Name == ApplicationLanguage;
            }

            return new ReadOnlyObservableCollection<LanguageDto>(new ObservableCollection<LanguageDto>(list));
        }

        private void HandleViewStateChanged(SettingsViewState viewState)
        {
            ToolBarTitle = _viewStateToToolBarTitle[viewState];
        }

        /// <summary>
        /// Returns false only when the language chooser is showing and BackToLogin is false, after
        /// switching back to the settings list; every other case returns true.
        /// </summary>
        public override async Task<bool> GoBack()
        {
            if (ViewState == SettingsViewState.ApplicationLanguage)
            {
                if (BackToLogin is true)
                    return true;

                ViewState = SettingsViewState.Settings;
                return false;
            }
            return true;
        }

        public void NavigateToChooseApplicationLanguage()
        {
            ViewState = SettingsViewState.ApplicationLanguage;
        }

        public void NavigateToSettings()
        {
            // Opens the Settings page again, passing the list state as an int in the navigation
            // parameter.
            NavigationService.NavigateTo(AppPage.Settings, new SettingsNavigationParameter() { SettingsViewState = (int)SettingsViewState.Settings });
        }
    }
}
