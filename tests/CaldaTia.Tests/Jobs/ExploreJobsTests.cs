/*
 * Drives the home tiles, Explore, search and the in-app and outside viewers on the Device against
 * the server, checking screens by their text dump and traffic by the server's request log. Reload
 * checks count matching GET lines before and after a pull-to-refresh, so they hold however many
 * loads sign-in itself made. Search is checked for people, groups, pages and benefits, for its
 * empty message, and for a group created earlier in the same test.
 */
using System.IO;
using System.Linq;
using Android.Host;
using CaldaTia.Core.Environment;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// The home tiles, Explore, search and the shared viewers (in-app browser, the phone's browser,
    /// the full-screen gallery, files), driven on the Device against the server stand-in.
    /// </summary>
    public sealed class ExploreJobsTests : JobsTestBase
    {
        [Fact]
        public void HomeTile_OpensItsScreenAndPullToRefreshReloads()
        {
            StartSignedIn();
            // Ruby's own Chess Club is no suggestion of hers.
            Assert.Contains("#GroupTitleTextView \"Running Club\"", Screen);
            Assert.DoesNotContain("Chess Club", Screen);
            // A local function, so each call recounts the log at that moment; across the refresh
            // the count must rise by exactly one.
            int HomeLoads() => _server.Log.Count(line => line.StartsWith("GET /MobileAPIV2/Home"));
            var loads = HomeLoads();
            Do("refresh HomeRefreshLayout");
            Assert.Equal(loads + 1, HomeLoads());

            // The groups list's own routes come with its area; here only the tile's target counts.
            _phone.Run("tap HomeGroupsButton");
            Assert.Contains("Activity: GroupsActivity", Screen);
        }

        [Fact]
        public void KeyDates_ShowsTheViewModelsDialog()
        {
            StartApp();
            // The flag is set on the environment after StartApp and before sign-in brings up the
            // home screen with its key-dates tile.
            AppEnvironment.Current.KeyDatesEnabled = true;
            SignIn("ruby.fenwick", "Northgate1");

            Do("tap HomeKeyDatesButton");

            Assert.Contains("Dialog: AlertDialog \"Key Dates\"", Screen);
            Assert.Contains("Not Yet Implemented", Screen);
        }

        [Fact]
        public void Explore_SeeMoreOpensTheListAndAJoinedGroupLeavesItsSuggestions()
        {
            StartSignedIn();
            Do("menu Explore");
            Assert.Contains("Running Club", Screen);
            Assert.DoesNotContain("Careers Service", Screen); // a page Ruby follows

            // With no index the first see-more button is tapped, the suggested-groups one, which
            // opens the groups list.
            Do("tap ExploreSectionShowMore");
            Assert.Contains("Activity: GroupsActivity", Screen);
            // Joins the first suggested group through its row's join control, then returns to
            // Explore.
            Do("menu Suggested", "tap ListView 0 group_join", "back");
            int ExploreLoads() => _server.Log.Count(line => line.StartsWith("GET /MobileAPIV2/Explore"));
            var loads = ExploreLoads();
            Do("refresh ExploreRefreshLayout");
            Assert.Equal(loads + 1, ExploreLoads());
            // After the refresh the joined group is no longer suggested.
            Assert.DoesNotContain("Running Club", Screen);
        }

        [Fact]
        public void Search_FindsPeopleGroupsAndPagesByNameAndSaysWhenNothingMatches()
        {
            StartSignedIn();
            Do("tap Search");
            Assert.Contains("Activity: SearchActivity", Screen);

            Do("type SearchEditText stu");
            var screen = Screen;
            Assert.Contains("\"Study Buddies (Groups)\"", screen);
            Assert.Contains("\"Student Union (Page)\"", screen);
            Assert.DoesNotContain("#SearchNoResultsText", screen);
            Do("type SearchEditText owen");
            Assert.Contains("\"Owen Pryce (User)\"", Screen);
            Assert.True(_server.Received("GET /api/QuickSearchAdv/Search?query=owen&searchTypes=63"));

            Do("type SearchEditText zebra");
            Assert.Contains("#SearchNoResultsText \"No results found\"", Screen);

            // Ruby's own page, a benefit and a group made just now are found too.
            Do("type SearchEditText chess");
            Assert.Contains("\"Chess Society (Page)\"", Screen);
            Do("type SearchEditText bike");
            Assert.Contains("\"Free bike check (Benefit)\"", Screen);
            // Creates a group through the groups list's floating button and save, backs out twice
            // to home and searches again, so the result covers a group that did not exist when the
            // test began.
            Do("back", "tap HomeGroupsButton", "tap FloatingButton", "type group_name_edit Debate Team", "tap group_save", "back", "back",
               "tap Search", "type SearchEditText debate");
            Assert.Contains("\"Debate Team (Groups)\"", Screen);
        }

        [Fact]
        public void SearchResult_OpensWhatItIs()
        {
            StartSignedIn();
            Do("menu Explore", "tap Search", "type SearchEditText owen", "tap SearchResultsList 0");

            Assert.Contains("Activity: ProfileActivity", Screen);
            Assert.Contains("#profile_name \"Owen Pryce\"", Screen);
        }

        [Fact]
        public void MyCollege_OpensTheInAppBrowserFromTheTileAndTheDrawer()
        {
            StartSignedIn();
            Do("tap HomeMyCollegeButton");
            var screen = Screen;
            Assert.Contains("Activity: BrowserActivity  \"Northgate College\"", screen);
            // The screen dump is passed as the message so a failure prints it; the page address is
            // built from the server's own URL, and the page text spans two lines.
            Assert.True(screen.Contains($"{_server.Url}content/college.html \"Northgate College\nTerm dates, the campus map and who to ask.\""), screen);

            Do("back", "menu Northgate College");
            Assert.Contains("Activity: BrowserActivity", Screen);
        }

        [Fact]
        public void PostImages_OpenFullScreenAtTheOneTapped()
        {
            StartSignedIn();
            // The image is tapped by its full URL, and the gallery must open at that same image.
            Do("menu Feed", $"tap {_server.Url}content/reading-room.png");

            var screen = Screen;
            Assert.Contains("Activity: FullScreenGalleryActivity", screen);
            Assert.Contains($"image={_server.Url}content/reading-room.png", screen);
        }

        [Fact]
        public void PostFile_IsDownloadedWithTheSessionAndOpened()
        {
            StartSignedIn();
            // Taps the file view inside the second row of the feed.
            Do("menu Feed", "tap list 1 filename_imageView");

            var opened = ActivityHost.ExternalIntents.Last();
            Assert.Equal("android.intent.action.VIEW", opened.Action);
            var path = opened.Data.Path;
            // The downloaded file sits under this test's data folder, so its text can be read
            // straight from disk.
            Assert.StartsWith(_data, path);
            Assert.Equal("Library opening hours: 8am to 9pm, Monday to Friday.", File.ReadAllText(path));
        }
    }
}
