/*
 * Tests the student support hub, reached from home or the drawer: portal links, the FAQ category,
 * question and detail screens with ratings and attachments, and support enquiries from creation
 * through their message thread. The helpers build on each other: OpenHub signs in and opens the
 * hub, and OpenFaq and OpenEnquiry go on from it to the first FAQ or the first enquiry. Downloads
 * are checked by reading the saved file from the phone's data folder. Uploads are checked by
 * writing a temp file on the test machine and handing its path to a "pick" command. Server calls
 * are checked in the request log, some with their response status after "->".
 */
using System.IO;
using System.Linq;
using Android.Host;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// The support hub of Westmoor's Edge student (the StudentSupport microservice): portal links,
    /// FAQs, and support enquiries with their conversation, driven on the Device against the server
    /// stand-in.
    /// </summary>
    public sealed class SupportJobsTests : JobsTestBase
    {
        /// <summary>
        /// Path prefix of every support request, used to build the log lines the tests look for.
        /// </summary>
        private const string Api = "/microservices/studentsupport/api";
        /// <summary>
        /// The seeded open enquiry: its id goes into the push command and into the message URL of a
        /// reply.
        /// </summary>
        private const string Enquiry = "e1000000-0000-0000-0000-000000000001";

        /// <summary>
        /// Reads a downloaded file from the external Download folder under the phone's data
        /// directory; if the file was never written, File.ReadAllText throws and the test fails.
        /// </summary>
        private string Downloaded(string name) => File.ReadAllText(Path.Combine(_data, "external/files/Download", name));

        /// <summary>Signs in the Edge student and opens the support hub from the drawer.</summary>
        private void OpenHub()
        {
            StartApp();
            SignInSso();
            Do("menu Support hub");
        }

        private void OpenFaq()
        {
            OpenHub();
            // The first list tap picks the first category, and the second picks the first question
            // in it.
            Do("tap SupportFaqsButton", "tap list 0", "tap list 0");
        }

        private void OpenEnquiry()
        {
            OpenHub();
            // List 0 is the first enquiry, the open one that the reply tests use.
            Do("tap SupportEnquiriesButton", "tap list 0");
        }

        [Fact]
        public void SupportHub_FromHomeAndDrawer_OpensItsPortalLinks()
        {
            StartApp();
            SignInSso();
            Do("tap HomeSupportHubButton");
            Assert.Contains("Activity: SupportActivity", Screen);

            Do("back", "menu Support hub");
            var screen = Screen;
            Assert.Contains("#SupportPortalLinksTitle \"PORTAL LINKS\"", screen);
            Assert.Contains("\"Wellbeing guide\"", screen);
            Do("tap SupportPortalLinksList 0");
            // The first portal link leaves the app, so it is checked through the last external
            // intent the host recorded rather than through the screen.
            var intent = ActivityHost.ExternalIntents.Last();
            Assert.Equal("android.intent.action.VIEW https://example.org/student-services", $"{intent.Action} {intent.Data}");
            Assert.True(_server.Received($"GET {Api}/links"));

            Do("back", "tap SupportPortalLinksList 1");
            // The second link opens its content inside the app instead, shown with its page path
            // and title.
            Assert.Contains("/content/westmoor-wellbeing.html \"Westmoor Institute wellbeing guide", Screen);
        }

        [Fact]
        public void FaqCategories_ListTheCategories()
        {
            OpenHub();
            Do("tap SupportFaqsButton");
            var screen = Screen;
            Assert.Contains("Activity: FAQsCategoryActivity", screen);
            Assert.Contains("#DisplayNameTextView \"IT and printing\"", screen);
            Assert.Contains("#DisplayNameTextView \"Finance\"", screen);
        }

        [Fact]
        public void FaqQuestions_ListTheCategorysFaqs()
        {
            OpenHub();
            Do("tap SupportFaqsButton", "tap list 0");
            var screen = Screen;
            Assert.Contains("Activity: FAQQuestionsActivity  \"IT and printing\"", screen);
            Assert.Contains("\"How do I top up my print credit?\"", screen);
            Assert.Contains("\"How do I reset my password?\"", screen);
            // A finance question must not be listed under the IT category.
            Assert.DoesNotContain("Can I get a bursary?", screen);
        }

        [Fact]
        public void FaqDetail_ShowsItsAnswerAndDownloadsItsAttachment()
        {
            OpenFaq();
            var screen = Screen;
            Assert.Contains("#FAQHeaderTextView \"How do I top up my print credit?\"", screen);
            Assert.Contains("#ContentWebView \"Print credit is topped up each Monday.\"", screen);

            // Tapping the attachment saves it under Download and opens it; the saved text must
            // match what the server sent.
            Do("tap fileName");
            Assert.Contains("Opened: android.intent.action.VIEW file://", Screen);
            Assert.StartsWith("Print credit: 2 pounds a week", Downloaded("print-credit.txt"));
        }

        [Fact]
        public void FaqRating_WithFeedback_IsSentAndThanked()
        {
            OpenFaq();
            // A dislike opens the comment box; the rating is sent with the comment, and the
            // feedback buttons give way to the thanks.
            Do("tap DislikeButton", "type CommentEditText Which day exactly?", "tap submitFeedback");

            var screen = Screen;
            Assert.Contains("#ThankyouFeedbackTextView \"Thank you for your feedback.\"", screen);
            Assert.DoesNotContain("#FeedbackButtonLayout", screen);
            Assert.True(_server.Received($"POST {Api}/faq/f1000000-0000-0000-0000-000000000001/rating -> 200"));

            // An FAQ that takes no comments is rated without the comment box.
            Do("back", "back", "tap list 1", "tap list 0", "tap LikeButton");
            Assert.DoesNotContain("#CommentEditText", Screen);
            Assert.Contains("#submitFeedback \"Submit\"", Screen);
            Do("tap submitFeedback");
            Assert.Contains("#ThankyouFeedbackTextView \"Thank you for your feedback.\"", Screen);
            Assert.True(_server.Received($"POST {Api}/faq/f1000000-0000-0000-0000-000000000003/rating -> 200"));
        }

        [Fact]
        public void LogEnquiry_RefusedWithoutCategory_ThenCreatedInTheChosenOne()
        {
            OpenHub();
            // Submitting with no category is refused on the device: a toast appears and no create
            // request reaches the server.
            Do("tap SupportEnquiriesButton", "tap FloatingButton", "type EnquiryEditText My locker key is lost.", "tap submitEnquiryButton");
            Assert.Contains("Toast: \"Select a category\"", Screen);
            Assert.False(_server.Received($"POST {Api}/enquiries/create"));

            // List 1 in the category picker is Finance, which the chosen-category row must then
            // show.
            Do("tap CategoryListLinearLayout", "tap list 1", "tap Done");
            Assert.Contains("#CategoryListTextView \"Finance\"", Screen);

            Do("tap submitEnquiryButton");
            var screen = Screen;
            Assert.Contains("Activity: SupportEnquiryActivity", screen);
            // The new enquiry gets the next number after the seeded ENQ-1001 and starts as
            // Pending.
            Assert.Contains("#EnquirySummaryText \"ENQ-1002 Finance: Pending\"", screen);
            Assert.Contains("\"My locker key is lost.\"", screen);

            Do("back", "refresh list");
            // The list shows the new enquiry only after a refresh.
            Assert.Contains("#EnquiryNumberTextView \"ENQ-1002\"", Screen);
        }

        [Fact]
        public void LogEnquiry_WithAnAttachment_SendsIt()
        {
            // Directory.CreateTempSubdirectory gives a fresh folder on each run, so the same file
            // name never clashes with an earlier run.
            var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "locker-receipt.txt");
            File.WriteAllText(file, "Receipt 4471");
            OpenHub();
            Do("tap SupportEnquiriesButton", "tap FloatingButton", "type EnquiryEditText My locker key is lost.",
               "tap CategoryListLinearLayout", "tap list 0", "tap Done",
               "tap btnAddAttachments", "dialog Choose document", $"pick {file}");
            Assert.Contains("locker-receipt.txt", Screen);

            Do("tap submitEnquiryButton");
            Assert.Contains("\"locker-receipt.txt\"", Screen);
        }

        [Fact]
        public void MyEnquiries_ListTheStudentsEnquiries()
        {
            OpenHub();
            Do("tap SupportEnquiriesButton");
            var screen = Screen;
            Assert.Contains("#EnquiryNumberTextView \"ENQ-1001\"", screen);
            Assert.Contains("#LastUpdatedTextView \"02/10/2024 10:00\"", screen);
            Assert.Contains("#StatusTextView \"Closed\"", screen);
            Assert.Contains("#FloatingButton \"Submit an enquiry\"", screen);
        }

        [Fact]
        public void EnquiryConversation_FromItsNotification_ShowsItsMessagesAndAClosedOneTakesNoReply()
        {
            StartApp();
            SignInSso();
            // A push notification opens that enquiry's conversation directly; an open enquiry
            // shows the reply box.
            Do($"push SE_SupportHub_Enquiry {Enquiry} 9001");
            var screen = Screen;
            Assert.Contains("#EnquirySummaryText \"ENQ-1001 Timetable: Open\"", screen);
            Assert.Contains("\"Support hub: Your new timetable is attached.\"", screen);
            Assert.Contains("\"My timetable shows two classes at once on Tuesday.\"", screen);
            Assert.Contains("#EnquiryReplyLayout", screen);

            // The second enquiry in the list is closed, so its thread shows but no reply box does.
            Do("back", "menu Support hub", "tap SupportEnquiriesButton", "tap list 1");
            screen = Screen;
            Assert.Contains("\"Is my bursary paid this month?\"", screen);
            Assert.DoesNotContain("#EnquiryReplyLayout", screen);
        }

        [Fact]
        public void EnquiryReply_IsShownAndKeptByTheServer()
        {
            OpenEnquiry();
            Do("tap EnquirySendButton");
            // An empty reply is stopped with a dialog before any request is sent.
            Assert.Contains("Dialog: AlertDialog \"Empty message\"", Screen);
            Do("dialog OK", "type EnquiryReplyText Thanks, that fixes it.", "tap EnquirySendButton");
            // The exact tree text places the new message as item #0 of the message list, so it
            // must come first, not just appear somewhere on screen.
            Assert.Contains("#0\n        LinearLayout\n          TextView #SimpleTextListTile_Text \"Thanks, that fixes it.\"", Screen);

            // Leaving and reopening the enquiry reloads it from the server, which must now hold
            // the reply.
            Do("back", "tap list 0");
            Assert.Contains("\"Thanks, that fixes it.\"", Screen);
            Assert.True(_server.Received($"POST {Api}/enquiries/{Enquiry}/message -> 200"));
        }

        [Fact]
        public void EnquiryReply_WithAnAttachment_IsSent()
        {
            var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "photo-of-timetable.txt");
            File.WriteAllText(file, "Tuesday 10:00");
            OpenEnquiry();
            Do("tap EnquiryAttachButton", "dialog Choose document", $"pick {file}");
            Assert.Contains("\"photo-of-timetable.txt\"", Screen);

            // Reopening and tapping the first message downloads the attachment, whose text must
            // come back unchanged.
            Do("back", "tap list 0", "tap EnquiryMessagesList 0");
            Assert.Equal("Tuesday 10:00", Downloaded("photo-of-timetable.txt"));
        }

        [Fact]
        public void EnquiryAttachment_IsDownloaded()
        {
            OpenEnquiry();
            // The first message of the seeded enquiry carries a file; tapping it saves the file to
            // Download.
            Do("tap EnquiryMessagesList 0");
            Assert.Contains("Download/spring-timetable.txt", Screen);
            Assert.StartsWith("Your timetable for the spring term", Downloaded("spring-timetable.txt"));
        }
    }
}
