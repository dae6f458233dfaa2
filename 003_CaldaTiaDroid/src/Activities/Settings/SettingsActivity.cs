using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ReactiveUI;
using CaldaTia.Core.Environment;
using CaldaTia.Core.ViewModels.Settings;
using CaldaTia.Droid.Activities.Base;
using CaldaTia.Droid.Activities.Main;
using CaldaTia.Droid.Infrastructure.Extensions;
using CaldaTia.Localization.Resources;
using CaldaTia.Shared.ViewModels.Dto.Localization;

namespace CaldaTia.Droid.Activities.Settings
{
    /// <summary>
    /// Settings (AppPage.Settings): the app version, the language (a tap shows the language list,
    /// where a tap on a language chooses it) and the preview toggles, kept as the app's settings.
    /// </summary>
    [Activity(Label = "Settings", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SettingsActivity : AppCompatActivityBase<SettingsViewModel>
    {
        private View Page => FindViewById(Resource.Id.settings_page);
        private TextView Version => FindViewById<TextView>(Resource.Id.settings_version);
        private TextView Language => FindViewById<TextView>(Resource.Id.settings_language);
        private RecyclerView Languages => FindViewById<RecyclerView>(Resource.Id.settings_languages);
        protected Button Continue => FindViewById<Button>(Resource.Id.settings_continue);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentAndWireUp(Resource.Layout.settings);
            ViewModel = new SettingsViewModel();

            Version.Text = $"{GetString(Resource.String.settings_version)} {ViewModel.ApplicationVersion}";
            this.OneWayBind(ViewModel, vm => vm.ApplicationLanguage, v => v.Language.Text, name => $"{AppResources.ApplicationLanguage}: {name}");
            this.BindCommand(ViewModel, vm => vm.NavigateToApplicationLanguageCommand, v => v.Language);

            BindToggle(Resource.Id.settings_application_progress, null, () => ViewModel.ApplicationProgressEnabled, on => ViewModel.ApplicationProgressEnabled = on);
            BindToggle(Resource.Id.settings_tasks, AppResources.Tasks, () => ViewModel.TasksEnabled, on => ViewModel.TasksEnabled = on);
            BindToggle(Resource.Id.settings_key_dates, AppResources.KeyDates, () => ViewModel.KeyDatesEnabled, on => ViewModel.KeyDatesEnabled = on);

            Languages.SetLayoutManager(new LinearLayoutManager(this));
            this.WhenAnyValue(x => x.ViewModel.ViewState).Subscribe(state =>
            {
                var choosing = state == SettingsViewState.ApplicationLanguage;
                Page.Visibility = (!choosing).ToVisibility();
                Languages.Visibility = choosing.ToVisibility();
                if (choosing)
                    Languages.SetAdapter(LanguagesAdapter());
            });
        }

        private void BindToggle(int id, string title, Func<bool> get, Action<bool> set)
        {
            var toggle = FindViewById<Switch>(id);
            if (title != null)
                toggle.Text = title;
            toggle.Checked = get();
            toggle.CheckedChange += (s, e) => set(e.IsChecked);
        }

        /// <summary>One row per supported language, the chosen one checked; a tap chooses it.</summary>
        private TabListAdapter<LanguageDto> LanguagesAdapter()
        {
            var languages = ViewModel.SupportedLanguages.ToList();
            return new TabListAdapter<LanguageDto>(languages, Resource.Layout.settings_language_item,
                view => new TextRowHolder(view, position => ChooseLanguage(languages[position])),
                (holder, language, position) =>
                {
                    var row = (RadioButton)((TextRowHolder)holder).Text;
                    row.Text = language.Name;
                    row.Checked = language.IsSelected;
                });
        }

        /// <summary>The view model applies the language and opens the screen it names; this one then closes.</summary>
        private async void ChooseLanguage(LanguageDto language)
        {
            await ViewModel.SetCurrentLanguage(language.LangaugeCode);
            Finish();
        }
    }

    /// <summary>
    /// The language choice before sign-in (AppPage.LanguageChoiceLogin): the settings' language
    /// list, where choosing a language opens this screen again in it; Continue goes on to the
    /// signed-out start (the intro screen) in the chosen language.
    /// </summary>
    [Activity(Label = "Language", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LanguageChoiceActivity : SettingsActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel.BackToLogin = true;
            ViewModel.IsLanguageSelected = true;
            ViewModel.NavigateToChooseApplicationLanguage();
            Continue.Visibility = ViewStates.Visible;
            Continue.Click += (s, e) => Environment.CompleteLogout(AppEnvironment.LanguageCode);
        }
    }
}
