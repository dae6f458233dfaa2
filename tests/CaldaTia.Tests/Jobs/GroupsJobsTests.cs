/*
 * Drives the groups screens end to end by sending text commands to the Device, then checks the
 * drawn screen text, the app's external intents and the requests the test server logged. Each test
 * gets a fresh server and app from the base class. All but one of them sign in as the default
 * user, who administers Chess Club, through OpenGroups or OpenChessClubMenu, then walk one job:
 * listing, searching, joining, invitations, a group's page and posts, its menu, files, images,
 * creation, editing, membership, deletion and quiet hours. Screen is read again on every use, so
 * each assertion sees the state left by the last Do call.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// The groups jobs, driven on the Device against the server stand-in as
    /// ruby.fenwick: admin of Chess Club, invited to Photography Society and Drama Society, with
    /// Running Club and the private Study Buddies (password "revise") suggested.
    /// </summary>
    public sealed class GroupsJobsTests : JobsTestBase
    {
        /// <summary>
        /// All but one groups test enter here: StartSignedIn starts the server and the app and
        /// signs in as the default user, and the Home groups button must then reach GroupsActivity,
        /// or every later assertion would be reading the wrong screen.
        /// </summary>
        private void OpenGroups()
        {
            StartSignedIn();
            Do("tap HomeGroupsButton");
            Assert.Contains("Activity: GroupsActivity", Screen);
        }

        /// <summary>From the groups list into Chess Club's menu.</summary>
        private void OpenChessClubMenu()
        {
            OpenGroups();
            // Row 0 of the My groups list is Chess Club, group 11 in the server requests below;
            // "tap Menu" opens its options menu, whose entries the menu tests then pick by their
            // quoted labels.
            Do("tap ListView 0", "tap Menu");
        }

        /// <summary>
        /// The list opens on My groups, so a suggested group must stay hidden until the Suggested
        /// tab is picked; the "No groups found" check keeps an empty list from passing the
        /// DoesNotContain.
        /// </summary>
        [Fact]
        public void Groups_ShowsMyGroupsInvitationsAndSuggestions()
        {
            OpenGroups();
            Assert.Contains("Chess Club", Screen);
            Assert.DoesNotContain("Running Club", Screen);
            Assert.DoesNotContain("No groups found", Screen);

            Do("menu Pending");
            Assert.Contains("Photography Society", Screen);
            Assert.Contains("Drama Society", Screen);

            Do("menu Suggested");
            Assert.Contains("Running Club", Screen);
            Assert.Contains("Study Buddies", Screen);
        }

        [Fact]
        public void Groups_SearchesByName()
        {
            OpenGroups();
            // Typing alone does not search: the enter command submits, and the request carries the
            // typed prefix as startsWith.
            Do("menu Suggested", "type SearchEditText Run", "enter SearchEditText");

            Assert.Contains("Running Club", Screen);
            Assert.DoesNotContain("Study Buddies", Screen);
            Assert.True(_server.Received("GET /api/groups?startsWith=Run"));
        }

        [Fact]
        public void Groups_JoinsAGroupAndAPasswordGroupRefusingAWrongPassword()
        {
            OpenGroups();
            // Row 0 of Suggested is the open group; joining it removes it from the suggestions,
            // which moves the password group up to row 0 for the taps that follow.
            Do("menu Suggested", "tap ListView 0 group_join");
            Assert.DoesNotContain("Running Club", Screen);

            // A wrong password only shows a toast and leaves the group in the list, so row 0 is
            // still the password group when the right password is tried.
            Do("tap ListView 0 group_join", "type dialog_input wrong", "dialog OK");
            Assert.Contains("Toast: \"That password is wrong.\"", Screen);

            Do("tap ListView 0 group_join", "type dialog_input revise", "dialog OK", "menu My groups");
            Assert.Contains("Running Club", Screen);
            Assert.Contains("Study Buddies", Screen);
        }

        [Fact]
        public void Groups_AcceptsAndDeclinesInvitations()
        {
            OpenGroups();
            // Drama Society is row 0 of Pending; declining it moves Photography Society up to row
            // 0, which the accept tap then relies on.
            Do("menu Pending", "tap ListView 0 group_decline");
            Assert.DoesNotContain("Drama Society", Screen);

            Do("tap ListView 0 group_accept", "menu My groups");
            Assert.Contains("Photography Society", Screen);
            // The decline is confirmed by its request, and id 15 there is the declined group.
            Assert.True(_server.Received("POST /api/groups/15/reject-invitation"));
        }

        [Fact]
        public void Group_ShowsItsAboutWebsiteAndPosts()
        {
            OpenGroups();
            // A tapped row opens the group's page on its about tab, with the description and the
            // member count.
            Do("tap ListView 0");
            Assert.Contains("#group_information \"Weekly games and a spring tournament.\"", Screen);
            Assert.Contains("#group_members \"3 members\"", Screen);

            // The switch tab moves to the posts; the "Posted on 's timeline" check fails if a
            // post's timeline line is drawn with a blank name.
            Do("tap group_switch_tab");
            Assert.Contains("Tournament draw is up on the board.", Screen);
            Assert.DoesNotContain("Posted on 's timeline", Screen);

            // A post written on the group's page shows there, and is liked, commented on and removed there.
            Do("tap list_action_button", "type new_post_text Board for tonight", "tap new_post_send", "tap list 0 like_linearLayout");
            // The like is checked by route and status; 606 is the new post's id, which the delete
            // below uses again.
            Assert.Contains("#feed_textView \"Board for tonight\"", Screen);
            Assert.True(_server.Received("POST /api/groups/like-post?data=606 -> 200"));
            // Tapping the comment count opens the post's own screen, where the new comment shows
            // after its writer's full name.
            Do("tap list 0 comments_number_textView", "type comment_text See you there", "tap comment_send");
            Assert.Contains("#post_text \"Board for tonight\"", Screen);
            Assert.Contains("\"Ruby Fenwick: See you there\"", Screen);
            // back returns to the group's feed; "refresh list" reloads it before the removed text
            // is checked.
            Do("back", "tap list 0 action_imageView", "dialog Remove", "refresh list");
            Assert.True(_server.Received("DELETE /api/groups/posts/606 -> 200"));
            Assert.DoesNotContain("Board for tonight", Screen);
            // As the group's admin, Ruby removes Owen's post too.
            Do("tap list 1 action_imageView", "dialog Remove", "refresh list");
            Assert.True(_server.Received("DELETE /api/groups/posts/604 -> 200"));
            Assert.DoesNotContain("Tournament draw is up on the board.", Screen);

            // Back on the about tab, the website row opens an outside app, so the test looks for
            // an external intent carrying the group's address instead of a new screen.
            Do("tap group_switch_tab", "tap group_website");
            Assert.Contains(Android.Host.ActivityHost.ExternalIntents, i => i.Data?.ToString() == "https://example.org/chess");
        }

        [Fact]
        public void GroupMenu_TaskBoardEntryAsksForTheGroupsBoard()
        {
            OpenChessClubMenu();
            Assert.Contains("\"Task boards\"", Screen);

            // The board's screen (AppPage.UserTaskBoard) may not exist yet: then the navigation logs the request.
            var log = new StringWriter();
            // The listener collects Trace output during the tap only; removing it in finally keeps
            // later tests from writing into this StringWriter even if the tap fails.
            var listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            try { Do("tap \"Task boards\""); }
            finally { Trace.Listeners.Remove(listener); }
            // Passes if the board screen opened or if the navigation traced that no screen exists
            // for it; the trace log is the failure message.
            Assert.True(Screen.Contains("Activity: UserTaskBoard") || log.ToString().Contains("no screen for UserTaskBoard"), log.ToString());
        }

        [Fact]
        public void GroupMenu_HasNoTaskBoardWhereTheToggleIsOff()
        {
            // This test signs in at institution row 1 with another user and opens that user's
            // first group, so it cannot use OpenGroups.
            StartApp();
            SignIn("ella.marsh", "Riverside1", 1);
            Do("tap HomeGroupsButton", "tap ListView 0", "tap Menu");

            // The Group files entry shows the menu did open, so the missing Task boards entry is
            // not just a menu that never appeared.
            Assert.Contains("\"Group files\"", Screen);
            Assert.DoesNotContain("Task boards", Screen);
        }

        [Fact]
        public void Group_ShowsItsMembers()
        {
            OpenGroups();
            Do("tap ListView 0", "tap group_members");

            Assert.Contains("Activity: GroupMembersActivity", Screen);
            Assert.Contains("#UserNameTextView \"Nia Lloyd\"", Screen);
            Assert.Contains("#UserNameTextView \"Owen Pryce\"", Screen);
        }

        [Fact]
        public void GroupFiles_SortByNameAndNewestFirst()
        {
            OpenChessClubMenu();
            Do("tap \"Group files\"");
            var screen = Screen;
            // Before any sort, rules.pdf comes before fixtures.xlsx, so the default order is not
            // by name; the screen dump is the failure message.
            Assert.True(screen.IndexOf("rules.pdf") < screen.IndexOf("fixtures.xlsx"), screen);

            // After the name-ascending choice, the three names are checked in pairs (fixtures,
            // then openings, then rules), and the request must carry both the field and the
            // direction.
            Do("tap Sort", "dialog \"File name Ascending\"");
            screen = Screen;
            Assert.True(screen.IndexOf("fixtures.xlsx") < screen.IndexOf("openings.docx") && screen.IndexOf("openings.docx") < screen.IndexOf("rules.pdf"), screen);
            Assert.True(_server.Received("sortBy=FileName&sortOrder=Asc"));
        }

        [Fact]
        public void GroupFiles_DownloadsOne()
        {
            OpenChessClubMenu();
            Do("tap \"Group files\"", "tap list 0");
            // Last() takes the newest external intent, the one the tap on row 0 raised; the file
            // must already exist under the app's data folder when it is handed to a viewer.
            var opened = Android.Host.ActivityHost.ExternalIntents.Last();
            Assert.Equal("android.intent.action.VIEW", opened.Action);
            Assert.StartsWith(_data, opened.Data.Path);
            Assert.EndsWith("rules.pdf", opened.Data.Path);
            Assert.True(File.Exists(opened.Data.Path));
        }

        [Fact]
        public void GroupImages_OpenFullScreen()
        {
            OpenChessClubMenu();
            Do("tap \"Group images\"", "tap list 1");
            Assert.Contains("board.jpg", Screen);
            // An opened image shows in another screen, so the images list's activity name must be
            // gone.
            Assert.DoesNotContain("Activity: GroupImagesActivity", Screen);
        }

        [Fact]
        public void CreateGroup_WithAMemberAndRefusesAPrivateOneWithoutPassword()
        {
            OpenGroups();
            // Private is ticked with no password typed, so the save must stop in the app: the
            // toast shows and no create request goes out; the trailing space in the check sets the
            // create call apart from calls on a group's own path such as /api/groups/11/.
            Do("tap FloatingButton", "type group_name_edit Debate Team", "tap group_private", "tap group_save");
            Assert.Contains("Toast: \"Please set a password for a private group.\"", Screen);
            Assert.False(_server.Received("POST /api/groups "));

            // Unticking private lets the later save through; the add-members list shows each
            // connection's mutual count under the name.
            Do("tap group_private", "tap group_add_members");
            Assert.Matches("\"Owen Pryce\"\\s+TextView #ConnectionsTextView \"1 mutual connection\"", Screen);
            // Row 1 is the connection matched above; the description is written on its own screen
            // and confirmed with Done before the group is saved.
            Do("tap list 1", "tap Done",
               "tap group_description", "type group_information_edit Weekly debates.", "tap Done", "tap group_save");
            // A successful create opens the new group's feed, and its two members are the creator
            // and the added connection.
            Assert.Contains("Activity: GroupFeedActivity", Screen);
            Assert.Contains("#group_name \"Debate Team\"", Screen);
            Assert.Contains("#group_members \"2 members\"", Screen);
            Assert.Contains("#group_information \"Weekly debates.\"", Screen);
        }

        [Fact]
        public void EditGroup_ChangesItsSettings()
        {
            OpenChessClubMenu();
            // Each changed setting is saved on its own: read-only and the password go out as
            // separate POSTs on group 11, checked below next to the redrawn name and website
            // label.
            Do("tap \"Edit group\"", "type group_name_edit Chess and Go Club", "tap group_read_only",
               "type group_website_name Ladder", "tap group_private", "type group_password knight", "tap group_save");

            Assert.Contains("#group_name \"Chess and Go Club\"", Screen);
            Assert.Contains("#group_website \"Ladder\"", Screen);
            Assert.True(_server.Received("POST /api/groups/11/read-only?isReadOnly=True"));
            Assert.True(_server.Received("POST /api/groups/11/change-password"));
        }

        [Fact]
        public void EditGroup_UploadsAPhoto()
        {
            // GetTempFileName creates an empty .tmp file; ChangeExtension only names a new .jpg
            // path, which WriteAllBytes then creates, so the picker is given a file with an image
            // extension.
            var photo = Path.ChangeExtension(Path.GetTempFileName(), ".jpg");
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            OpenChessClubMenu();
            // The photo comes through the "Choose existing photo" option, and "pick" answers the
            // picker with the file's path.
            Do("tap \"Edit group\"", "tap group_photo", "dialog \"Choose existing photo\"", $"pick {photo}", "tap group_save");

            Assert.Contains("Activity: GroupFeedActivity", Screen);
            Assert.True(_server.Received("POST /api/groups/11/photo"));
        }

        [Fact]
        public void EditGroup_ChangesItsDescription()
        {
            OpenChessClubMenu();
            Do("tap \"Edit group\"", "tap group_description", "type group_information_edit Games every Thursday.", "tap Done");
            // Done returns to the edit screen, which already shows the new description before the
            // edit screen is left.
            Assert.Contains("#group_description \"Games every Thursday.\"", Screen);

            // Two backs leave the edit screen for the group page; the description shows there, and
            // its save went as a PUT to a MobileApiV2 route, not to the /api/groups routes used
            // elsewhere.
            Do("back", "back");
            Assert.Contains("#group_information \"Games every Thursday.\"", Screen);
            Assert.True(_server.Received("PUT /MobileApiV2/Groups/SaveGroupDescription"));
        }

        [Fact]
        public void GroupMenu_InvitesRemovesAMemberAndMakesAndRemovesAnAdmin()
        {
            OpenChessClubMenu();
            Do("tap \"Invite users\"");
            // The invite list offers only users outside the group, so an existing member is not in
            // it.
            Assert.Contains("Sam Okafor", Screen);
            Assert.DoesNotContain("Owen Pryce", Screen);
            Do("tap list 0", "tap Done");
            // Only the route and parameter name are checked, not which profile id was sent.
            Assert.True(_server.Received("POST /api/groups/11/invitations?profileId="));

            Do("tap \"Remove members\"", "tap list 0", "tap Done");
            Assert.True(_server.Received("POST /api/groups/11/remove-member?data=104"));

            Do("tap \"Add group admins\"");
            // A member not offered here cannot be made admin; row 0 is then user 102, made admin
            // here and unmade again below.
            Assert.DoesNotContain("Nia Lloyd", Screen);
            Do("tap list 0", "tap Done");
            Assert.True(_server.Received("POST /api/groups/11/add-admin?data=102"));

            Do("tap \"Remove group admins\"");
            Assert.Contains("Owen Pryce", Screen);
            // Searched down to Owen, every admin listed is picked but Ruby stays: no alert.
            Do("type SearchEditText Owen", "tap list 0", "tap Done");
            // The removal carries the same id, 102, as the add request did.
            Assert.True(_server.Received("POST /api/groups/11/remove-admin?data=102"));

            // The removed member (104) is gone from the member list, while user 102, made admin
            // and unmade again, is still a member.
            Do("tap \"View members\"");
            Assert.DoesNotContain("Nia Lloyd", Screen);
            Assert.Contains("Owen Pryce", Screen);
        }

        [Fact]
        public void GroupMenu_DeletesTheGroupAfterItsAlert()
        {
            OpenChessClubMenu();
            // Answering No must send no delete; only Yes deletes the group and returns to the
            // groups list without it.
            Do("tap \"Delete group\"", "dialog No");
            Assert.False(_server.Received("DELETE /api/groups/11"));

            Do("tap \"Delete group\"", "dialog Yes");
            Assert.Contains("Activity: GroupsActivity", Screen);
            Assert.DoesNotContain("Chess Club", Screen);
        }

        [Fact]
        public void GroupMenu_OpensTheGroupsQuietHours()
        {
            OpenChessClubMenu();
            // The quiet-hours screen loads its settings from a separate MobileAPI route keyed by
            // the group id, 11.
            Do("tap \"Edit mute settings\"");
            Assert.Contains("Activity: GroupMuteSettingsActivity", Screen);
            Assert.True(_server.Received("GET /MobileAPI/Action/MuteSettings/Get/?groupId=11"));
        }
    }
}
