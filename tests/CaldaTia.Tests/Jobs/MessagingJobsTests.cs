/*
 * Drives instant messaging on the Device against the server: opening, sending text and photos,
 * starting, renaming, inspecting and deleting threads. AsOwen plays the other side by signing in
 * to the server's HTTP API as a second user for each call. That lets a test check what arrived and
 * make the server push new lines and read marks. The live test rewires the messaging centre's
 * private fields before sign-in and polls with ScreenOnceItShows, since pushed changes arrive at
 * no fixed time.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.SignalR;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// Instant messaging on the Device against the server stand-in: Ruby's inbox
    /// lists her threads with Owen (0), the "Study group" with Owen and Nia (1) and with the blocked
    /// Tom (2).
    /// </summary>
    public sealed class MessagingJobsTests : JobsTestBase
    {
        /// <summary>
        /// Signs in, opens the Messages tab and taps the given inbox row, failing unless the thread
        /// screen shows.
        /// </summary>
        private void OpenThread(int row)
        {
            StartSignedIn();
            Do("menu Messages", $"tap list {row}");
            Assert.Contains("Activity: InstantMessageThreadActivity", Screen);
        }

        /// <summary>What another user (Owen) sends or reads through the server.</summary>
        private string AsOwen(HttpMethod method, string path, string json = null)
        {
            // A new client per call, disposed at the end; every call signs in again, reads
            // MobileAuthenticationToken from the login reply and sends it under the TorrarelAuth
            // scheme. Every wait blocks on Result, and EnsureSuccessStatusCode throws on a
            // non-success status, failing the calling test.
            using var http = new HttpClient { BaseAddress = new Uri(_server.Url) };
            var login = http.PostAsync("api/LoginWithUserNameAndPassword", new StringContent(
                "{\"UserName\":\"owen.pryce\",\"Password\":\"Northgate2\",\"LocationId\":1}", Encoding.UTF8, "application/json")).Result;
            var token = (string)JObject.Parse(login.Content.ReadAsStringAsync().Result)["MobileAuthenticationToken"];
            // With no JSON the request carries no content, as the read mark in the live test
            // sends.
            var request = new HttpRequestMessage(method, path) { Content = json == null ? null : new StringContent(json, Encoding.UTF8, "application/json") };
            request.Headers.Authorization = new AuthenticationHeaderValue("TorrarelAuth", token);
            return http.SendAsync(request).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void OpenConversation_ShowsTheLatestLinesMarksThemReadAndLoadsOlderOnes()
        {
            OpenThread(0);
            Assert.Contains("#chatLineBody \"See you at the library at four?\"", Screen);
            Assert.DoesNotContain("Hi Owen, did you get the maths notes?", Screen);
            // Opening the thread alone posts a read mark for thread 801.
            Assert.True(_server.Received("POST /api/instant-message-threads/801/read"));

            // Pulling down the list loads older lines, bringing in the first one, which was not
            // shown at opening.
            Do("refresh list");
            Assert.Contains("#chatLineBody \"Hi Owen, did you get the maths notes?\"", Screen);

            // The thread with the blocked Tom has no compose bar.
            Do("back", "tap list 2");
            Assert.Contains("#replyDisabledText", Screen);
            Assert.DoesNotContain("#edtNewMessageBody", Screen);

            // Read, the thread no longer counts on the Messages badge.
            Do("back", "menu Home");
            // With every unread thread read, the Messages tab shows no count in brackets.
            Assert.DoesNotContain("tab \"Messages\" (", Screen);
        }

        [Fact]
        public void SendText_ShowsTheLineAsSentAndOwenGetsIt()
        {
            OpenThread(0);
            Do("type edtNewMessageBody Four works & see you there", "tap btnSendMessage");

            // The regex ties the status to the line just sent: the status view must follow that
            // body with only whitespace between.
            Assert.Matches("#chatLineBody \"Four works & see you there\"\\s+TextView #chatLineStatus \"Sent\"", Screen);
            // Asking for one message of thread 801 returns the newest, which must be the text just
            // sent.
            Assert.Contains("\"Body\":\"Four works & see you there\"", AsOwen(HttpMethod.Get, "api/GetInstantMessages?messageThreadId=801&numberOfMessages=1"));

            // Blank text sends nothing and says so.
            Do("type edtNewMessageBody \"  \"", "tap btnSendMessage");
            Assert.Contains("Dialog: AlertDialog", Screen);
        }

        [Fact]
        public void SendPhoto_UploadsThePickedFile()
        {
            StartSignedIn();
            var photo = Path.Combine(_data, "lab.png");
            // The bytes go into the app's data folder so the pick command can hand that path to
            // the app.
            File.WriteAllBytes(photo, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            Do("menu Messages", "tap list 0", "tap attachmentButton", "dialog Choose existing photo", $"pick {photo}");

            Assert.True(_server.Received("POST /api/instant-message-threads/801/image"));
            // The newest message of the thread is expected to carry MessageType 1 once the upload
            // lands.
            Assert.Contains("\"MessageType\":1", AsOwen(HttpMethod.Get, "api/GetInstantMessages?messageThreadId=801&numberOfMessages=1"));
        }

        [Fact]
        public void NewConversation_WithTwoRecipientsOpensIt()
        {
            StartSignedIn();
            Do("menu Messages", "tap list_action_button", "type recipient_search ow");
            Assert.Contains("\"Owen Pryce\"", Screen);
            Assert.DoesNotContain("\"Nia Lloyd\"", Screen);

            Do("tap suggestions_list 0", "type recipient_search nia", "tap suggestions_list 0");
            // Both picks must appear in the recipients list, the later pick listed first, before
            // the suggestions list begins.
            Assert.Matches("#recipients_list[\\s\\S]+\"Nia Lloyd\"[\\s\\S]+\"Owen Pryce\"[\\s\\S]+#suggestions_list", Screen);

            Do("tap create_thread_button");
            Assert.Contains("Activity: InstantMessageThreadActivity  \"Owen Pryce, Nia Lloyd\"", Screen);
            Assert.True(_server.Received("POST /api/instant-message-threads -> 200"));
        }

        [Fact]
        public void Participants_AreListedFromTheMenu()
        {
            OpenThread(1);
            Do("menu Participants");

            var screen = Screen;
            Assert.Contains("Activity: MessageThreadParticipantsActivity", screen);
            Assert.Matches("\"Nia Lloyd\"[\\s\\S]+\"Owen Pryce\"[\\s\\S]+\"Ruby Fenwick\"", screen);
        }

        [Fact]
        public void Rename_AGroupThreadChangesItsTitleEverywhere()
        {
            OpenThread(1);
            Do("menu Edit title", "type dialog_input Exam prep", "dialog OK");
            Assert.Contains("#ToolbarTitle \"Exam prep\"", Screen);

            Do("back");
            Assert.Contains("#messagesTitleTextView \"Exam prep\"", Screen);

            // A thread of two has no title to edit.
            Do("tap list 0");
            // Run is called directly because the menu item is expected to be missing, which the
            // Device answers with an error instead of ok.
            Assert.StartsWith("error", _phone.Run("menu Edit title"));
        }

        [Fact]
        public void MessageDetails_SayWhoItWasSentToAndWhoReadIt()
        {
            OpenThread(1);
            Do("tap list 1 chatLineStatus");

            Assert.Contains("Sent to: Owen Pryce\nRead by: Nia Lloyd", Screen);
        }

        [Fact]
        public void DeleteConversation_BySwipeOnceConfirmed()
        {
            StartSignedIn();
            // Swiping asks first: No keeps the thread, and Yes below removes it and sends a DELETE
            // for thread 803.
            Do("menu Messages", "swipe list 2", "dialog No");
            Assert.Contains("\"Tom Ashby\"", Screen);

            Do("swipe list 2", "dialog Yes");
            Assert.DoesNotContain("\"Tom Ashby\"", Screen);
            Assert.True(_server.Received("DELETE /api/instant-message-threads/803 -> 200"));
        }

        private string ScreenOnceItShows(string text)
        {
            var screen = "";
            // Reads the screen up to 40 times with a 250 ms sleep after each read, so it waits
            // about 10 s at most; the sleep also follows the read that finds the text. If the text
            // never shows, the last screen is returned and the caller's assert fails with it.
            for (var i = 0; i < 40 && !screen.Contains(text); i++, Thread.Sleep(250))
                screen = _phone.Run("screen");
            return screen;
        }

        [Fact]
        public void OwensMessageAndReadMark_AppearLiveInTheInboxAndTheOpenConversation()
        {
            StartApp();
            // A phone starts the app in a new process, whose IocCommon makes the messaging centre with
            // that start's settings; this test process has run the app against other servers before,
            // so the centre gets this start's settings and a new hub client, as a new process would.
            var center = IocCommon.MessagingNotificationCenter;
            const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;
            // GetField returns null for a field name that does not exist, and SetValue on that
            // null then throws, failing the test before sign-in.
            center.GetType().GetField("_settings", Field).SetValue(center, AppEnvironment.Current.Settings);
            center.GetType().GetField("_messagingNotificationClient", Field).SetValue(center, new MessagingNotificationClient());
            SignIn("ruby.fenwick", "Northgate1");
            Do("menu Messages");

            // The body is sent with + for each space, and the inbox shows it with spaces.
            AsOwen(HttpMethod.Put, "api/instant-message-threads/801", "{\"Body\":\"Running+late\"}");
            Assert.Contains("#messagesDescriptionTextView \"Running late\"", ScreenOnceItShows("Running late"));
            Do("menu Home");
            // After the new line arrives, the Messages tab shows a count of 2.
            Assert.Contains("tab \"Messages\" (2)", Screen);

            Do("menu Messages", "tap list 0");
            AsOwen(HttpMethod.Put, "api/instant-message-threads/801", "{\"Body\":\"On+my+way\"}");
            Assert.Contains("#chatLineBody \"On my way\"", ScreenOnceItShows("On my way"));

            // Ruby's reply turns from Sent to Read once Owen reads it.
            Do("type edtNewMessageBody Great", "tap btnSendMessage");
            // A read mark from the other user turns the reply's status to Read with no tap on this
            // phone.
            AsOwen(HttpMethod.Post, "api/instant-message-threads/801/read");
            // The expected text includes the newline and indent of the screen dump, so the Read
            // status must be the view right after the reply's body.
            Assert.Contains("#chatLineBody \"Great\"\n            TextView #chatLineStatus \"Read\"", ScreenOnceItShows("\"Great\"\n            TextView #chatLineStatus \"Read\""));
        }
    }
}
