/*
 * Exercises the news-feed post jobs end to end. Each test reaches the feed, issues UI steps
 * through Do, reads the rendered Screen text and checks the request lines the server process
 * logged through _server.Received. Rows are addressed by index (list 0, 1, 2), so every assertion
 * depends on the seeded feed keeping that order. A Received check matches a substring of a logged
 * line, so it proves the status only when the expected line includes the "-> 200" suffix.
 */
using System;
using System.IO;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// The posts of the news feed (rows 0: Owen's post in Chess Club, 1: Ruby's own post, 2: Owen's
    /// post on his timeline), driven as a person would on the Device against the server stand-in.
    /// </summary>
    public sealed class PostsJobsTests : JobsTestBase
    {
        /// <summary>
        /// Every test but PostTimeline_OpensTheGroupItWasPostedIn starts here, so changing this
        /// route changes the starting screen of all of them.
        /// </summary>
        private void StartOnTheFeed()
        {
            StartSignedIn();
            Do("menu Feed");
        }

        [Fact]
        public void WritePost_WithAPhotoFromTheGallery_ShowsOnTheFeed()
        {
            // The GUID gives a name that no other run or parallel test shares, and the file sits
            // beside the data folder rather than inside it.
            var photo = Path.Combine(_data, "..", $"chess-{Guid.NewGuid():N}.jpg");
            // Writes the embedded base64 image bytes to the file that the picker step will hand
            // back.
            File.WriteAllBytes(photo, Convert.FromBase64String(
                "/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDABALDA4MChAODQ4SERATGCgaGBYWGDEjJR0oOjM9PDkzODdASFxOQERXRTc4UG1RV19iZ2hnPk1xeXBkeFxlZ2P/wAALCAABAAEBAREA/8QAFAABAAAAAAAAAAAAAAAAAAAAB//EABQQAQAAAAAAAAAAAAAAAAAAAAD/2gAIAQEAAD8AQH//2Q=="));
            StartOnTheFeed();
            // Attaching goes through the dialog's existing-photo choice, which must open the
            // gallery picker filtered to image types.
            Do("tap list_action_button", "type new_post_text Board for tonight", "tap new_post_attach", "dialog Choose existing photo");
            Assert.Contains("Picker: gallery image/*", Screen);

            // The pick step answers the open picker with the file, and the form then lists the
            // attachment by its .jpg name.
            Do($"pick {photo}");
            Assert.Contains(".jpg", Screen);
            Do("tap new_post_send");

            // Screen is read once so that all three checks run against the same render.
            var screen = Screen;
            Assert.Contains("Activity: MainActivity", screen);
            Assert.Contains("\"Board for tonight\"", screen);
            // Both the attachment upload and the post creation must appear in the server log with
            // status 200.
            Assert.True(_server.Received("POST /Attachments/UploadToTemp -> 200"));
            Assert.True(_server.Received("POST /api/profiles/posts -> 200"));
            File.Delete(photo);
        }

        [Fact]
        public void LikeAndUnlike_CountAndSendEachChange()
        {
            StartOnTheFeed();
            // Each tap on the like area of row 1 toggles it. From 3 likes, the first tap shows 4
            // and sends like-post with id 602, and the second shows 3 again and sends unlike-post.
            Do("tap list 1 like_linearLayout");
            Assert.Contains("\"4 Likes\"", Screen);
            Assert.True(_server.Received("POST /api/profiles/like-post?data=602 -> 200"));

            Do("tap list 1 like_linearLayout");
            Assert.Contains("\"3 Likes\"", Screen);
            Assert.True(_server.Received("POST /api/profiles/unlike-post?data=602 -> 200"));

            // Row 0 is a group post, so its like goes to the groups endpoint with id 601 instead
            // of the profiles one.
            Do("tap list 0 like_linearLayout", "refresh list");
            Assert.Contains("\"3 Likes\"", Screen);
            Assert.True(_server.Received("POST /api/groups/like-post?data=601 -> 200"));
        }

        [Fact]
        public void OpenPost_ShowsItsCommentsAndSendsANewOneButNotAnEmptyOne()
        {
            StartOnTheFeed();
            // The comment count on row 2 opens the post's details page.
            Do("tap list 2 comments_number_textView");
            var screen = Screen;
            Assert.Contains("Activity: PostDetailsActivity", screen);
            Assert.Contains("#post_text \"Selling my old maths textbooks, cheap.\"", screen);
            Assert.Contains("\"Tom Ashby: Which ones?\"", screen);
            Assert.Contains("\"2 comments\"", screen);

            // With an empty box, sending must make no request at all. The check has no status
            // suffix, so any logged comments POST fails it.
            Do("tap comment_send");
            Assert.False(_server.Received("POST /api/profiles/comments"));

            // A typed comment is appended under the signed-in user's name, and the count goes from
            // 2 to 3.
            Do("type comment_text Still for sale?", "tap comment_send");
            screen = Screen;
            Assert.Contains("\"Ruby Fenwick: Still for sale?\"", screen);
            Assert.Contains("\"3 comments\"", screen);
            Assert.True(_server.Received("POST /api/profiles/comments -> 200"));

            // After going back, the feed row already shows the new count without a refresh.
            Do("back");
            Assert.Contains("\"3 comments\"", Screen);

            // A group post's comments come from the group's posts.
            Do("tap list 0 comments_number_textView");
            Assert.Contains("\"Ruby Fenwick: Count me in!\"", Screen);
            Assert.True(_server.Received("GET /api/groups/posts/601/comments"));
        }

        [Fact]
        public void PostTimeline_OpensTheGroupItWasPostedIn()
        {
            StartSignedIn();
            Do("menu Feed", "tap list 0 timeline_textView");

            Assert.Contains("Activity: GroupFeedActivity", Screen);
            Assert.Contains("#group_name \"Chess Club\"", Screen);
        }

        [Fact]
        public void Likes_ListsWhoLikedThePost()
        {
            StartOnTheFeed();
            // The likes count on row 1 opens the list of people who liked that post.
            Do("tap list 1 likes_number_textView");

            var screen = Screen;
            Assert.Contains("Activity: LikesActivity", screen);
            Assert.Contains("\"Owen Pryce\"", screen);
            Assert.Contains("\"Nia Lloyd\"", screen);
        }

        [Fact]
        public void RemoveMyPost_ShowsItRemovedAndTheFeedNoLongerHasIt()
        {
            StartOnTheFeed();
            // The user's own post offers Remove in its action menu. The row then shows a removal
            // notice in place and sends DELETE with id 602.
            Do("tap list 1 action_imageView", "dialog Remove");
            Assert.Contains("This post was removed by you.", Screen);
            Assert.True(_server.Received("DELETE /api/profiles/posts/602 -> 200"));

            // After a refresh, the removed post's text is gone from the feed.
            Do("refresh list");
            Assert.DoesNotContain("The library is open", Screen);
        }

        [Fact]
        public void LinkInAPost_ShowsThePagesPreview()
        {
            StartOnTheFeed();
            // _server.Url ends with "/", so the link becomes <url>og/Open-day-tour on the server
            // process, and the preview title is fetched from there.
            Do("tap list_action_button", $"type new_post_text Our open day {_server.Url}og/Open-day-tour", "tap new_post_send");

            Assert.Contains("\"Open day tour\"", Screen);
            Assert.True(_server.Received("GET /og/Open-day-tour -> 200"));

            // Each pull reloads the feed, and the preview shows again from the cache.
            Do("refresh list", "refresh list");
            Assert.Contains("\"Open day tour\"", Screen);
            // After two pulls, no row is left in the refreshing state.
            Assert.DoesNotContain("[refreshing]", Screen);
        }

        [Fact]
        public void ReportPost_SendsTheDescriptionTyped()
        {
            StartOnTheFeed();
            // Another's post can be reported, not removed.
            Do("tap list 2 action_imageView");
            Assert.DoesNotContain("\"Remove\"", Screen);
            Do("dialog Report");
            // The report form quotes the text of the post being reported.
            Assert.Contains("#report_content \"Selling my old maths textbooks, cheap.\"", Screen);

            Do("type report_text Spam in the feed", "tap report_send");
            Assert.Contains("Report submitted", Screen);
            // The report goes to the poster's profile id 102, with the post type and post id 603
            // in the query.
            Assert.True(_server.Received("POST /api/profiles/102/report?posttype=ProfilePost&postid=603 -> 200"));

            // Dismissing the confirmation returns to the main screen.
            Do("dialog OK");
            Assert.Contains("Activity: MainActivity", Screen);
        }
    }
}
