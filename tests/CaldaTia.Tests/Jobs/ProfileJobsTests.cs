/*
 * Drives profile, connection and blocking jobs through the UI. Several tests cross two accounts:
 * they change something while signed in as one user, then call StartApp and SignIn as another to
 * check what that user sees. The three private helpers give fixed routes to the own profile, to
 * the profile of the first feed row's poster and to the own connections list, so row- and
 * index-based assertions depend on the seeded data. Server effects are checked as substrings of
 * logged request lines.
 */
using System.IO;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// Profiles, connections and blocking, driven on the Device against the
    /// server stand-in. Ruby is connected to Owen, Nia and Maya, has a request from Jack and one sent
    /// to Sam; Priya's profile is private.
    /// </summary>
    public sealed class ProfileJobsTests : JobsTestBase
    {
        /// <summary>
        /// On the own profile, profile_blue_button is the edit entry used by the edit tests below.
        /// </summary>
        private void OpenOwnProfile() => Do("menu Home", "tap HomeProfileLayout");

        /// <summary>
        /// Relies on the poster of feed row 0 being a connected user, which the Connected checks
        /// elsewhere assume.
        /// </summary>
        private void OpenOwensProfileFromTheFeed() => Do("menu Feed", "tap list 0 poster_name_textView");

        private void OpenOwnConnections() => Do("menu Home", "tap HomeProfileLayout", "tap profile_connections");

        [Fact]
        public void OpenProfile_FromTheFeed_ShowsAboutAndPosts()
        {
            StartSignedIn();
            OpenOwensProfileFromTheFeed();

            var about = Screen;
            Assert.Contains("#profile_name \"Owen Pryce\"", about);
            // On a connected profile, the main button reads Connected and is disabled.
            Assert.Contains("#profile_blue_button \"Connected\" [disabled]", about);
            Assert.Contains("Chess, coffee and computing.", about);
            Assert.Contains("#interestName \"Chess\"", about);

            // The POSTS tab replaces the about content, so the bio text must disappear.
            Do("menu POSTS");
            Assert.Contains("Anyone up for chess after lunch?", Screen);
            Assert.DoesNotContain("Chess, coffee and computing.", Screen);
        }

        [Fact]
        public void DisplayName_ChangesWhereTheServerAllowsIt()
        {
            StartSignedIn();
            OpenOwnProfile();
            // The new display name is sent in the query, with its space encoded as %20.
            Do("tap profile_blue_button", "type profile_display_name_field Ruby F", "tap profile_save_display_name", "back");
            Assert.Contains("#profile_name \"Ruby F\"", Screen);
            Assert.True(_server.Received("PUT /MobileAPIV2/Profile/DisplayName?name=Ruby%20F -> 200"));

            // After a fresh start under a second account, the display name field is read-only and
            // the save button is absent, so whether the name can be edited differs by account.
            StartApp();
            SignIn("owen.pryce", "Northgate2");
            OpenOwnProfile();
            Do("tap profile_blue_button");
            Assert.Contains("#profile_display_name_field \"Owen Pryce\" [disabled]", Screen);
            Assert.DoesNotContain("#profile_save_display_name", Screen);
        }

        [Fact]
        public void Bio_IsEditedAndShownOnAbout_AndATooLongOneRefused()
        {
            StartSignedIn();
            OpenOwnProfile();
            // 141 characters is one over the 140 limit. Saving is refused with a dialog, and after
            // OK the bio field is still on screen so the text can be corrected.
            Do("tap profile_blue_button", "tap profile_edit_bio", "type profile_bio_field " + new string('x', 141), "tap profile_save");
            Assert.Contains("A bio has at most 140 characters.", Screen);
            Do("dialog OK");
            Assert.Contains("#profile_bio_field", Screen);

            Do("type profile_bio_field Printmaking and film photos.", "tap profile_save", "back");
            Assert.Contains("#profile_bio_text_view \"Printmaking and film photos.\"", Screen);
            // No status suffix is given, and only the start of the query is matched, because the
            // rest of the bio is URL-encoded.
            Assert.True(_server.Received("PUT /MobileAPIV2/Profile/Bio?bio=Printmaking"));
        }

        [Fact]
        public void Interest_IsAddedAndSaved()
        {
            StartSignedIn();
            OpenOwnProfile();
            Do("tap profile_blue_button", "tap profile_add_interest");
            // Interests are shown as checkboxes, and Music starts unticked.
            Assert.Contains("CheckBox #SimpleTextListTile_Text \"Music\" [unchecked]", Screen);

            // Ticks the entry at index 1, saves, then reopens the picker, so the ticked Music
            // entry proves the choice was saved and reloaded.
            Do("tap profile_hobbies 1", "tap profile_save", "tap profile_add_interest");

            Assert.Contains("CheckBox #SimpleTextListTile_Text \"Music\" [checked]", Screen);
            Assert.True(_server.Received("PUT /MobileAPIV2/Profile/Hobbies -> 200"));
        }

        [Fact]
        public void Photo_FromTheGalleryIsCroppedAndUploaded()
        {
            // Writes the embedded base64 image bytes where the picker step can return them.
            var photo = Path.Combine(_data, "..", "i16-photo.jpg");
            File.WriteAllBytes(photo, System.Convert.FromBase64String("/9j/4AAQSkZJRgABAQAAAQABAAD/2Q=="));
            StartSignedIn();
            OpenOwnProfile();
            Do("tap profile_blue_button", "tap profile_choose_photo", $"pick {photo}");
            // A picked photo goes through the crop screen before anything is uploaded.
            Assert.Contains("Activity: CropImageActivity", Screen);

            // Finishing the crop returns to the profile and sends the image PUT.
            Do("tap crop_done");

            Assert.Contains("Activity: ProfileActivity", Screen);
            Assert.True(_server.Received("PUT /MobileAPIV2/Profile/Image -> 200"));
        }

        [Fact]
        public void PrivateProfile_HidesTheBioFromOthers()
        {
            StartSignedIn();
            OpenOwnProfile();
            // Ticking the private option sends privacyProfile=True.
            Do("tap profile_blue_button", "tap profile_private");
            Assert.Contains("#profile_private \"Private profile\" [checked]", Screen);
            Assert.True(_server.Received("PUT /MobileAPIV2/Profile/Privacy?privateProfile=True -> 200"));

            // A different account opens the profile through feed row 1. It sees the name but not
            // the bio.
            StartApp();
            SignIn("jack.reed", "Northgate7");
            Do("menu Feed", "tap list 1 poster_name_textView");
            Assert.Contains("#profile_name \"Ruby Fenwick\"", Screen);
            Assert.DoesNotContain("Second-year art student", Screen);
        }

        [Fact]
        public void Counts_OpenMyGroupsAndConnectionsAndFollowAJoin()
        {
            StartSignedIn();
            OpenOwnProfile();
            Assert.Contains("#profile_groups \"1 Groups\"", Screen);
            Do("tap profile_groups");
            Assert.Contains("Activity: GroupsActivity", Screen);

            // Joins the first suggested group and backs out twice to the home screen. The home
            // summary counts 3 connections, 2 groups and 2 pages, and the profile's group count
            // goes from 1 to 2.
            Do("menu Suggested", "tap ListView 0 group_join", "back", "back");
            Assert.Contains("#HomeEngagementText \"3 Connections · 2 Groups · 2 Pages\"", Screen);
            OpenOwnProfile();
            Assert.Contains("#profile_groups \"2 Groups\"", Screen);

            Do("tap profile_connections");
            Assert.Contains("Activity: ConnectionsActivity", Screen);
        }

        [Fact]
        public void Connections_ListByStatusAndName_AndAnothersConnections()
        {
            StartSignedIn();
            OpenOwnConnections();
            var connected = Screen;
            Assert.Contains("\"Maya Cho\"", connected);
            Assert.Contains("\"Nia Lloyd\"", connected);
            Assert.Contains("\"Owen Pryce\"", connected);

            // The filter "ow" keeps a name that begins with an uppercase "Ow", so matching ignores
            // case, and it drops a name without those letters.
            Do("type connections_filter ow");
            Assert.Contains("\"Owen Pryce\"", Screen);
            Assert.DoesNotContain("\"Nia Lloyd\"", Screen);

            // Typing an empty string clears the filter. Pending then lists incoming requests and
            // Sent lists outgoing ones.
            Do("type connections_filter ", "menu Pending");
            Assert.Contains("\"Jack Reed\"", Screen);
            Do("menu Sent");
            Assert.Contains("\"Sam Okafor\"", Screen);

            // Index 2 of the Connected list opens a connection's profile. That user's connection
            // list includes the signed-in user and has no status tabs.
            Do("menu Connected", "tap connections_list 2", "tap profile_connections");
            var owens = Screen;
            Assert.Contains("\"Nia Lloyd\"", owens);
            Assert.Contains("\"Ruby Fenwick\"", owens);
            Assert.DoesNotContain("#connections_tabs", owens);
        }

        [Fact]
        public void ConnectionRequest_IsSentAndAcceptedByTheOtherUser()
        {
            StartSignedIn();
            // A private profile that is not connected offers Connect and hides its bio.
            Do("menu Explore", "tap \"Priya Shah\"");
            Assert.Contains("#profile_blue_button \"Connect\"", Screen);
            Assert.DoesNotContain("Only my connections read this.", Screen);

            // Once the request is sent, the button reads Request pending and is disabled. Back in
            // Explore, the person is no longer listed.
            Do("tap profile_blue_button");
            Assert.Contains("#profile_blue_button \"Request pending\" [disabled]", Screen);
            Do("back");
            Assert.DoesNotContain("Priya Shah", Screen);

            StartApp();
            SignIn("priya.shah", "Northgate8");
            OpenOwnConnections();
            // The recipient opens the incoming request from Pending, where the button offers Add
            // connection.
            Do("menu Pending", "tap connections_list 0");
            Assert.Contains("#profile_blue_button \"Add connection\"", Screen);

            Do("tap profile_blue_button");
            Assert.Contains("#profile_blue_button \"Connected\" [disabled]", Screen);
            // %3D is an encoded "=", so the status sent is "=Connected" for the requester's id
            // 101.
            Assert.True(_server.Received("POST /api/connections/status-by-profile-id/101?status=%3DConnected -> 200"));
            Do("back", "menu Connected");
            Assert.Contains("\"Ruby Fenwick\"", Screen);
            Do("back", "back");
            // Only the start of the home summary is matched, so just the connection count of 1 is
            // checked.
            Assert.Contains("#HomeEngagementText \"1 Connections", Screen);
        }

        [Fact]
        public void ConnectionRequest_IsDeclinedFromTheMenu()
        {
            StartSignedIn();
            OpenOwnConnections();
            // The request is rejected from the profile menu, not the main button. The button then
            // reads Rejected and the request leaves the Pending list.
            Do("menu Pending", "tap connections_list 0", "tap profile_menu_button", "dialog Reject connection");

            Assert.Contains("#profile_blue_button \"Rejected\" [disabled]", Screen);
            Assert.True(_server.Received("POST /api/connections/status-by-profile-id/107?status=%3DRejected -> 200"));
            Do("back");
            Assert.DoesNotContain("Jack Reed", Screen);
        }

        [Fact]
        public void SendMessage_FromAConnectedProfileOpensTheConversation()
        {
            StartSignedIn();
            OpenOwensProfileFromTheFeed();
            // On a connected profile, the action button creates a message thread and opens it.
            Do("tap profile_action_button");

            Assert.Contains("Activity: InstantMessageThreadActivity", Screen);
            Assert.True(_server.Received("POST /api/instant-message-threads -> 200"));
        }

        [Fact]
        public void Disconnect_RemovesTheConnection()
        {
            StartSignedIn();
            OpenOwensProfileFromTheFeed();
            // The first Disconnect is the menu item, and the second confirms it. Afterwards, the
            // own connection count falls from 3 to 2.
            Do("tap profile_menu_button", "dialog Disconnect", "dialog Disconnect");

            Assert.Contains("#profile_blue_button \"Connect\"", Screen);
            Assert.True(_server.Received("DELETE /api/connections/by-profile-id/102 -> 200"));
            Do("back");
            OpenOwnProfile();
            Assert.Contains("#profile_connections \"2 Connections\"", Screen);
        }

        [Fact]
        public void Block_AndUnblock()
        {
            StartSignedIn();
            OpenOwensProfileFromTheFeed();
            // As with Disconnect, Block is chosen in the menu and then confirmed, which sends
            // block for id 102.
            Do("tap profile_menu_button", "dialog Block", "dialog Block");
            Assert.Contains("#profile_blue_button \"Blocked\"", Screen);
            Assert.True(_server.Received("POST /api/connections/102/block -> 200"));

            // Found by search, Owen is unblocked from his profile.
            Do("back", "menu Explore", "tap Search", "type SearchEditText owen", "tap SearchResultsList 0", "tap profile_menu_button", "dialog Unblock");
            // Unblocking restores the earlier connected state, so no new request is needed.
            Assert.Contains("#profile_blue_button \"Connected\" [disabled]", Screen);
            Assert.True(_server.Received("POST /api/connections/102/unblock -> 200"));

            // Blocked again, Owen no longer finds nor sees Ruby's post nor may write to her, and her profile shows her blocked.
            Do("tap profile_menu_button", "dialog Block", "dialog Block");
            // Signed in as the blocked user: search for the blocker finds nothing, the blocker's
            // post is gone from the feed, and replies in the existing thread are disabled.
            StartApp();
            SignIn("owen.pryce", "Northgate2");
            Do("menu Explore", "tap Search", "type SearchEditText rub");
            Assert.Contains("#SearchNoResultsText", Screen);
            Do("back");
            Do("menu Feed");
            Assert.DoesNotContain("The library is open until nine this week.", Screen);
            Do("menu Messages", "tap list 0");
            Assert.Contains("#replyDisabledText \"Your role does not allow you to reply to this conversation.\"", Screen);
            // The profile is reached through a group's post list, since search and the feed no
            // longer lead to it. It shows Blocked and hides the bio.
            Do("back", "menu Home", "tap HomeGroupsButton", "tap ListView 0", "tap group_switch_tab", "tap list 2 poster_name_textView");
            Assert.Contains("#profile_name \"Ruby Fenwick\"", Screen);
            Assert.Contains("#profile_blue_button \"Blocked\"", Screen);
            Assert.DoesNotContain("Second-year art student", Screen);
        }
    }
}
