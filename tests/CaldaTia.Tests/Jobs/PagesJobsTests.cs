/*
 * Drives the organisation pages screens through Device commands as the default signed-in user and
 * checks the drawn screen, external intents and the requests the test server logged. Two helpers
 * look past the screen: AddressIn asks the server directly with the app's current auth token and
 * pulls one quoted JSON value out by regex, and AssertServes downloads that address and compares
 * it byte for byte with the picked file, so the photo tests show that an upload reached the server
 * intact. The MyChessPage and MyChessPost command arrays fix the route to the user's own page and
 * to that page's first post, which several tests share.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Android.Host;
using CaldaTia.Core.Environment;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>Organisation pages: browsing, a page, following, creating and publishing.</summary>
    public sealed class PagesJobsTests : JobsTestBase
    {
        // Explore's "see more" buttons in order: suggested groups, suggested pages, ...
        private const string SeeMorePages = "tap ExploreSectionShowMore 1";

        /// <summary>The address that the server's answer to the signed-in app at that path gives under the JSON key.</summary>
        private string AddressIn(string path, string key)
        {
            // BaseAddress lets the relative paths given by callers resolve against the running
            // server; the token comes from AppEnvironment.Current, which every caller here reads
            // only after StartSignedIn.
            using var http = new HttpClient { BaseAddress = new Uri(_server.Url) };
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("TorrarelAuth", AppEnvironment.Current.AuthToken);
            // The regex takes the first "key":"value" pair for that key, up to the next quote: for
            // key Url and text ..."Url":"x/y.jpg"... it returns x/y.jpg. .Result blocks until the
            // body has arrived.
            return Regex.Match(http.GetStringAsync(path).Result, $"\"{key}\":\"([^\"]+)\"").Groups[1].Value;
        }

        /// <summary>Fails unless the address serves the picked file's bytes.</summary>
        private static void AssertServes(string photo, string address)
        {
            // No base address or token here: the address is absolute and fetched as it is. The
            // whole byte array must match, so a resized or re-encoded file fails.
            using var http = new HttpClient();
            Assert.Equal(File.ReadAllBytes(photo), http.GetByteArrayAsync(address).Result);
        }

        [Fact]
        public void Pages_TabsListLikedAndSuggestedAndSearchFiltersThem()
        {
            StartSignedIn();
            // SeeMorePages taps the second "see more" on Explore, which opens the pages list on
            // its suggestions.
            Do("menu Explore", SeeMorePages);
            Assert.Contains("Activity: PagesActivity", Screen);
            Assert.Contains("\"Student Union\"", Screen);
            // The premises' pages only: the rowing club is a sports organisation of the support hub.
            Assert.DoesNotContain("Northgate Rowing Club", Screen);
            // The suggestions are asked for with category=Premise, and only pages of that category
            // are expected in the list.
            Assert.True(_server.Received("GET /api/pages/suggested?category=Premise"));
            Do("menu Liked");
            Assert.Contains("\"Careers Service\"", Screen);

            // The search typed on the Liked tab hides the liked page whose name lacks the term; it
            // still applies after switching to Suggested, where the match comes from the server's
            // search route.
            Do("type SearchEditText union", "enter SearchEditText");
            Assert.DoesNotContain("\"Careers Service\"", Screen);
            Do("menu Suggested");
            Assert.Contains("\"Student Union\"", Screen);
            Assert.True(_server.Received("GET /api/pages/search?searchTerm=union"));
        }

        [Fact]
        public void Page_ShowsAboutAndPostsAndOpensItsMap()
        {
            StartSignedIn();
            // Tapping a page by label opens it on its about view, with the name and opening hours.
            Do("menu Explore", SeeMorePages, "tap Student Union");
            Assert.Contains("#PageName \"Student Union\"", Screen);
            Assert.Contains("#PageOpeningHours \"Mon-Fri 9:00-17:00\"", Screen);

            // The location opens a map app by intent; the expected string pins both the short
            // coordinates of the geo point and the escaped query, whose longitude has four
            // decimals.
            Do("tap PageLocation");
            var map = ActivityHost.ExternalIntents.Last();
            Assert.Equal("android.intent.action.VIEW geo:53.4806,-2.242?q=53.4806%2C%20-2.2420", $"{map.Action} {map.Data}");

            // On the posts tab a page's post shows its timeline line with the page's name, not
            // blank.
            Do("tap PagePostsTab", "refresh list", "refresh list");
            Assert.Contains("Elections open on Monday.", Screen);
            Assert.Contains("\"Posted on Student Union's timeline\"", Screen);
        }

        [Fact]
        public void Page_FollowAndUnfollow()
        {
            StartSignedIn();
            // Following raises the follower count; only the leading "2 " is checked, so the words
            // after the number can change.
            Do("menu Explore", SeeMorePages, "tap Student Union", "tap PageFollowButton");
            Assert.Contains("#PageFollowButton \"Following this page\"", Screen);
            Assert.Contains("#PageFollowers \"2 ", Screen);

            // A second tap unfollows through the unlike route of page 21, the page opened here.
            Do("tap PageFollowButton");
            Assert.Contains("#PageFollowButton \"Follow this page\"", Screen);
            Assert.True(_server.Received("POST /api/pages/21/unlike -> 200"));
        }
        [Fact]
        public void PageFollowers_ListThoseFollowing()
        {
            StartSignedIn();
            // Careers Service is on the Liked tab; tapping its follower count opens the followers
            // list, which includes the signed-in user.
            Do("menu Explore", SeeMorePages, "menu Liked", "tap Careers Service", "tap PageFollowers");

            Assert.Contains("Activity: PageLikesActivity", Screen);
            Assert.Contains("#UserNameTextView \"Nia Lloyd\"", Screen);
            Assert.Contains("#UserNameTextView \"Ruby Fenwick\"", Screen);
        }

        // Ruby (101) runs Chess Society (23); Home's Pages tile opens the list with her pages.
        private static readonly string[] MyChessPage = { "tap HomeFollowingButton", "menu My pages", "tap Chess Society" };

        [Fact]
        public void Page_MessageItsAdmins()
        {
            StartSignedIn();
            // More opens an options dialog; Send message asks the server for page 21's admins
            // thread and opens it titled with the page's name.
            Do("menu Explore", SeeMorePages, "tap Student Union", "tap More", "dialog Send message");
            Assert.True(_server.Received("GET /api/pages/21/admins-thread -> 200"));
            Assert.Contains("Activity: InstantMessageThreadActivity  \"Student Union\"", Screen);
        }

        [Fact]
        public void CreatePage_RefusesABlankNameThenOpensTheNewPage()
        {
            // The photo file is written one folder above the app's data folder.
            var photo = Path.Combine(_data, "..", "caldatia-film.jpg");
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0x46, 0x49, 0x4C, 0x4D, 0xFF, 0xD9 });
            StartSignedIn();
            // Saving with no name must stop in the app: the toast shows and no create request goes
            // out; the trailing space keeps calls under /api/pages/ from matching.
            Do("tap HomeFollowingButton", "tap FloatingButton", "tap PageUpdateButton");
            Assert.Contains("Toast: \"Please enter a name for the page.\"", Screen);
            Assert.False(_server.Received("POST /api/pages "));

            // The photo button is tapped by its label, and the picked file goes to the server with
            // the new page.
            Do("type PageNameEditText Film Club", "tap Edit page photo", $"pick {photo}", "tap PageUpdateButton");
            Assert.Contains("#PageName \"Film Club\"", Screen);
            // The new page is expected as id 25 on the server; the ImageUrl in its settings must
            // serve the picked bytes.
            AssertServes(photo, AddressIn("MobileAPI/Action/Pages/PageSettings/?id=25", "ImageUrl"));
            // back leaves the new page for the list, where My pages must now list it.
            Do("back", "menu My pages");
            Assert.Contains("\"Film Club\"", Screen);
        }

        [Fact]
        public void EditPage_RenamesItThenDeleteLeavesForThePages()
        {
            StartSignedIn();
            Do(MyChessPage);
            // Page settings opens the edit form filled in from the page.
            Do("tap More", "dialog Page settings");
            Assert.Contains("#PageNameEditText \"Chess Society\"", Screen);
            Do("type PageNameEditText Chess and Go", "tap PageUpdateButton");
            Assert.Contains("#PageName \"Chess and Go\"", Screen);

            // Deleting needs the Yes answer, archives page 23 on the server and lands on a list
            // with My pages selected; one more back must reach PagesActivity.
            Do("tap More", "dialog Delete page", "dialog Yes");
            Assert.Contains("tab \"My pages\" [selected]", Screen);
            Assert.DoesNotContain("Chess and Go", Screen);
            Assert.True(_server.Received("POST /api/pages/23/archive -> 200"));
            Do("back");
            Assert.Contains("Activity: PagesActivity", Screen);
        }

        [Fact]
        public void EditPage_NewPhotoIsSent()
        {
            var photo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "caldatia-chess.jpg");
            System.IO.File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            StartSignedIn();
            Do(MyChessPage);
            // The picked photo shows in the form before saving, and again after reopening settings
            // once the update is done.
            Do("tap More", "dialog Page settings", "tap Edit page photo", $"pick {photo}");
            Assert.Contains("ImageView #PagePhoto", Screen);
            Do("tap PageUpdateButton", "tap More", "dialog Page settings");
            Assert.Contains("ImageView #PagePhoto", Screen);
            // The server's ImageUrl for page 23 must serve the picked file's bytes.
            AssertServes(photo, AddressIn("MobileAPI/Action/Pages/PageSettings/?id=23", "ImageUrl"));
        }

        [Fact]
        public void PublishPost_ShowsOnThePage()
        {
            StartSignedIn();
            Do(MyChessPage);
            // The page opened on its posts from a post's timeline line shows the owner's button too.
            Do("tap PagePostsTab", "tap list 0 timeline_textView", "tap list_action_button", "type PostBodyEditText Puzzle night & prizes on Friday!", "tap PostPublishButton");
            // Publishing returns to the page's details screen with the new post drawn.
            Assert.Contains("Activity: PageDetailsActivity", Screen);
            Assert.Contains("#feed_textView \"Puzzle night & prizes on Friday!\"", Screen);
        }

        [Fact]
        public void PublishPost_WithAPhoto()
        {
            var photo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "caldatia-poster.jpg");
            System.IO.File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            StartSignedIn();
            Do(MyChessPage);
            Do("tap PagePostsTab", "tap list_action_button", "tap PostAddPhotoButton", $"pick {photo}");
            // The form counts attached images before publishing.
            Assert.Contains("#PostImages \"Posted 1 images\"", Screen);
            Do("tap PostPublishButton");
            Assert.True(_server.Received("POST /api/pages/23/posts -> 200"));
            // The image address is taken from the screen text by the picked file's name and
            // fetched to compare its bytes.
            AssertServes(photo, Regex.Match(Screen, @"image=(\S+/caldatia-poster\.jpg)").Groups[1].Value);
        }

        // Chess Society's post 702 comes with its two newest comments of three.
        private static readonly string[] MyChessPost = { "tap HomeFollowingButton", "menu My pages", "tap Chess Society", "tap PagePostsTab", "tap list 0 comment_imageView" };

        [Fact]
        public void PagePost_ShowsItsCommentsThenMoreOfThem()
        {
            StartSignedIn();
            Do(MyChessPost);
            // Only the two newest of the post's three comments load with it, so the oldest
            // comment's text is not shown yet.
            Assert.Contains("#PagePostBody \"Puzzle of the week: white to play and mate in two.\"", Screen);
            Assert.Contains("#CommentBody \"Queen to h7 first?\"", Screen);
            Assert.DoesNotContain("Knight to f7", Screen);

            // More comments fetches the older ones, starting from comment 902, the first one
            // shown; with none left, the button goes away.
            Do("tap PagePostMoreComments");
            Assert.Contains("#CommentBody \"Knight to f7 looks strong.\"", Screen);
            Assert.DoesNotContain("#PagePostMoreComments", Screen);
            Assert.True(_server.Received("GET /api/page-posts/702/comments?startFromCommentId=902"));
        }

        [Fact]
        public void PagePost_CommentShowsUnderThePost()
        {
            StartSignedIn();
            Do(MyChessPost);
            Do("type PagePostCommentEditText Mate with the rook & bishop", "tap PagePostSendButton");
            Assert.Contains("#CommentBody \"Mate with the rook & bishop\"", Screen);
            // Sending clears the comment box, which the empty quoted text shows.
            Assert.Contains("#PagePostCommentEditText \"\"", Screen);
            Assert.True(_server.Received("POST /api/page-posts/702/comments -> 200"));
        }

        [Fact]
        public void PagePost_CommentWithAnImage()
        {
            var photo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "caldatia-board.jpg");
            System.IO.File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            StartSignedIn();
            Do(MyChessPost);
            // The comment shows its attachment by file name; asking the server for one comment of
            // post 702 gives the attachment's Url to compare bytes with.
            Do("tap PagePostAddPhotoButton", $"pick {photo}", "tap PagePostSendButton");
            Assert.Contains("#CommentAttachments \"caldatia-board.jpg\"", Screen);
            AssertServes(photo, AddressIn("api/page-posts/702/comments?numberOfCommentsToFetch=1", "Url"));
        }

        [Fact]
        public void PagePost_LikeAndUnlikeThePostAndAComment()
        {
            StartSignedIn();
            Do(MyChessPage);
            // Liking from the list is seen on the post's screen as two likes and an Unlike button;
            // unliking there drops the count to one.
            Do("tap PagePostsTab", "tap list 0 like_linearLayout");
            Assert.True(_server.Received("POST /api/page-posts/702/like -> 200"));
            Do("tap list 0 comment_imageView");
            Assert.Contains("#PagePostLikes \"2 Likes\"", Screen);
            Assert.Contains("#PagePostLikeButton \"Unlike\"", Screen);
            Do("tap PagePostLikeButton");
            Assert.Contains("#PagePostLikes \"1 Likes\"", Screen);
            Assert.True(_server.Received("POST /api/page-posts/702/unlike -> 200"));

            // Comments are addressed by row: row 1 is comment 903, whose button then reads Unlike
            // with one like.
            Do("tap PagePostComments 1 CommentLikeButton");
            Assert.Contains("#CommentLikeButton \"Unlike (1)\"", Screen);
            Assert.True(_server.Received("POST /api/page-posts/comments/903/like -> 200"));
        }

        [Fact]
        public void PagePost_RemoveACommentThenThePostOnMyPage()
        {
            StartSignedIn();
            Do(MyChessPost);
            // Row 0 is comment 902, and its removal goes to the archive route after the Yes
            // answer.
            Do("tap PagePostComments 0 CommentRemoveButton", "dialog Yes");
            Assert.DoesNotContain("Buy cheap chess sets here!", Screen);
            Assert.True(_server.Received("POST /api/page-posts/comments/902/archive -> 200"));

            // Back on the page's posts, the owner removes the post through its action menu; the
            // list is refreshed before the text is checked.
            Do("back", "tap list 0 action_imageView", "dialog Remove", "refresh list");
            Assert.DoesNotContain("Puzzle of the week", Screen);
            Assert.True(_server.Received("POST /api/page-posts/702/archive -> 200"));
        }

        [Fact]
        public void PageAdmins_ChosenAdminIsSavedWithThePage()
        {
            StartSignedIn();
            Do(MyChessPage);
            Do("tap More", "dialog Page settings", "tap Edit page admins");
            Assert.Contains("Activity: AddPageAdminsActivity", Screen);
            // Row 3 of the suggested admins is ticked; it then also shows among the chosen names.
            Do("tap PageAdminsSuggested 3");
            Assert.Contains("#PageAdminCheckBox \"Owen Pryce\" [checked]", Screen);
            Assert.Contains("#PageAdminsChosen \"Owen Pryce\"", Screen);
            // Done returns to the settings form, and the update sends the page with its admins to
            // pages/edit.
            Do("tap PageAdminsDoneButton", "tap PageUpdateButton");
            Assert.True(_server.Received("POST /api/pages/edit -> 200"));

            // Read back from the store: the page's admins are Ruby and Owen now.
            Do("tap More", "dialog Page settings", "tap Edit page admins");
            // One admin ticked and another unticked shows the boxes follow the saved admins rather
            // than ticking every suggestion.
            Assert.Contains("#PageAdminCheckBox \"Owen Pryce\" [checked]", Screen);
            Assert.Contains("#PageAdminCheckBox \"Nia Lloyd\" [unchecked]", Screen);
        }
    }
}
