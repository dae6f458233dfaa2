/*
 * Covers the jobs before sign-in and those in settings, driving the UI and also reaching into app
 * state directly: AppEnvironment and AppResources for the language, the intro view model for page
 * size, ActivityHost.ExternalIntents for browser launches, and SettingsHelper and files under
 * _data for version handling. Restarts through _phone.Restart must answer "ok" before the screen
 * is checked.
 */
using System.IO;
using System.Linq;
using Android.Content;
using Android.Host;
using AndroidX.RecyclerView.Widget;
using CaldaTia.Core.Environment;
using CaldaTia.Droid.Activities.Intro;
using CaldaTia.Localization.Resources;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// The jobs before sign-in (language, public feed, prospectus) and of the settings and policies,
    /// driven as a person would on the Device against the server stand-in.
    /// </summary>
    public sealed class SettingsJobsTests : JobsTestBase
    {
        [Fact]
        public void LanguageChosenBeforeSignIn_IsAppliedAndSentAsThePreference()
        {
            // A fresh start opens the language choice first.
            StartApp();
            Assert.Contains("Activity: LanguageChoiceActivity", Screen);

            // Choosing the entry at index 2 sets both the environment language code and the
            // resource culture to cy-GB, and the choice is sent as a preference at sign-in.
            Do("tap settings_languages 2");

            Assert.Contains("\"Welsh\" [checked]", Screen);
            Assert.Contains("\"English\" [unchecked]", Screen);
            Assert.Equal("cy-GB", AppEnvironment.LanguageCode);
            Assert.Equal("cy-GB", AppResources.Culture.Name);
            SignIn("ruby.fenwick", "Northgate1");
            Assert.True(_server.Received("PUT /MobileAPIV2/Profile/LanguagePref?languageCode=cy-GB -> 200"));
        }

        [Fact]
        public void PublicFeed_ShowsThePostsAndLoadsMore()
        {
            StartApp();
            Do("tap settings_continue");
            Assert.Contains("Activity: IntroActivity", Screen);
            Assert.Contains("Open evening on Thursday: come and meet our tutors.", Screen);

            ((IntroActivity)_phone.CurrentActivity).ViewModel.FeedViewModel.NumberOfRows = 2;
            Do("refresh list");
            Assert.DoesNotContain("Our new science labs are finished.", Screen);

            ((RecyclerView)ViewFinder.FindById("list").First()).ScrollToEnd();
            // The screen command must report ok before the newly loaded rows are checked.
            Assert.EndsWith("ok", _phone.Run("screen"));

            Assert.Contains("Our new science labs are finished.", Screen);
            Assert.Contains("Applications for September are now open.", Screen);
            // The load triggered by scrolling asks for pageNumber=1 with 2 rows.
            Assert.True(_server.Received("GET /MobileAPIV2/PublicFeed?appName=CaldaTia&pageNumber=1&numberOfRows=2 -> 200"));
        }

        [Fact]
        public void IntroTabs_OpenTheProspectusInTheBrowserAndAccountTheInstitutions()
        {
            StartApp();
            // Only the intents raised after this count are checked, and Single requires exactly
            // one of them.
            var opened = ActivityHost.ExternalIntents.Count;
            Do("tap settings_continue", "menu Prospectus");

            var intent = Assert.Single(ActivityHost.ExternalIntents.Skip(opened));
            Assert.Equal(Intent.ActionView, intent.Action);
            // The Prospectus tab opens a VIEW intent to the prospectus URL, and the Feed tab stays
            // selected.
            Assert.EndsWith("/prospectus?appName=CaldaTia", intent.Data.ToString());
            Assert.Contains("tab \"Feed\" [selected]", Screen);

            Do("menu Account");
            Assert.Contains("Activity: LoadInstitutionsActivity", Screen);
            Do("tap btn_select_institution");
            Assert.Contains("Northgate College", Screen);
        }

        [Fact]
        public void Settings_ShowTheVersionAndAPreviewToggleShowsItsHomeTile()
        {
            StartSignedIn();
            // The Tasks tile is absent until the setting is ticked, and it appears only after a
            // restart, while the key dates tile stays absent.
            Assert.DoesNotContain("#HomeTasksButton", Screen);

            Do("menu Settings");
            Assert.Contains("#settings_version \"Version 1.0\"", Screen);
            Do("tap settings_tasks");
            Assert.Contains("#settings_tasks \"Tasks\" [checked]", Screen);

            Assert.Equal("ok", _phone.Restart());
            Assert.Contains("#HomeTasksButton", Screen);
            Assert.DoesNotContain("#HomeKeyDatesButton", Screen);
        }

        [Fact]
        public void LanguageChangedWhileSignedIn_IsKeptByTheServerAndTheMainScreenReturns()
        {
            StartSignedIn();
            Do("menu Settings", "tap settings_language");
            Assert.Contains("\"English\" [checked]", Screen);

            // While signed in, index 1 sets mi-NZ, sends it to the server and returns to the main
            // screen.
            Do("tap settings_languages 1");

            Assert.Contains("Activity: MainActivity", Screen);
            Assert.Equal("mi-NZ", AppEnvironment.LanguageCode);
            Assert.True(_server.Received("PUT /MobileAPIV2/Profile/LanguagePref?languageCode=mi-NZ -> 200"));
        }

        [Fact]
        public void Policies_ShowThePrivacyPolicyAndTheTerms()
        {
            StartSignedIn();
            Do("menu Policies", "tap policies_privacy");
            Assert.Contains("We keep your data only as long as you study with us.", Screen);

            Do("back", "tap policies_terms");
            Assert.Contains("Terms of use (version 2).", Screen);
        }

        [Fact]
        public void NewVersion_ClearsTheAppsTempFolderAndKeepsItsOtherFiles()
        {
            StartApp();
            var temp = Path.Combine(_data, "tmp");
            Directory.CreateDirectory(Path.Combine(temp, "images"));
            File.WriteAllText(Path.Combine(temp, "download.pdf"), "old");
            File.WriteAllText(Path.Combine(_data, "files", "notes.txt"), "kept");

            // A restart under the same version leaves the temp folder alone.
            Assert.Equal("ok", _phone.Restart());
            Assert.True(File.Exists(Path.Combine(temp, "download.pdf")));

            // The installed version the app last saw was another one.
            SettingsHelper.Set(SettingKey.VersionNumber, "0");
            Assert.Equal("ok", _phone.Restart());

            // After the version changes, the temp folder is emptied, including its subfolder,
            // while files outside it are kept.
            Assert.Empty(Directory.EnumerateFileSystemEntries(temp));
            Assert.True(File.Exists(Path.Combine(_data, "files", "notes.txt")));
        }
    }
}
