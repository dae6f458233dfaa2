/*
 * Drives the event, things-to-do and benefit screens from Explore's see-more buttons, checking
 * their lists, detail screens and the intents they start in other apps. Opened reads the newest
 * entry of ActivityHost's static record of external intents, so each check of it must follow the
 * tap that starts that intent. Joining and leaving an event is checked both on screen and in the
 * server's request log.
 */
using System.Linq;
using Android.Host;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>Events, things to do and benefits, reached from Explore.</summary>
    public sealed class EventsJobsTests : JobsTestBase
    {
        // Explore's "see more" buttons in order: suggested groups, pages, what's on, things to do, benefits.
        private const string SeeMoreWhatsOn = "tap ExploreSectionShowMore 2";
        private const string SeeMoreThingsToDo = "tap ExploreSectionShowMore 3";
        private const string SeeMoreBenefits = "tap ExploreSectionShowMore 4";

        /// <summary>The last intent the app started for another app, as "action uri".</summary>
        private static string Opened
        {
            get
            {
                // Last throws when no external intent has been started yet, so reading Opened
                // before any map, phone or website tap fails the test.
                var intent = ActivityHost.ExternalIntents.Last();
                return $"{intent.Action} {intent.Data}";
            }
        }

        [Fact]
        public void Events_ListOpensAnEventWithItsMapPhoneAndWebsite()
        {
            StartSignedIn();
            Do("menu Explore", SeeMoreWhatsOn);
            Assert.Contains("Activity: EventsActivity", Screen);
            Assert.Contains("#EventNameTextView \"Quiz Night\"", Screen);

            // Row 0 is the Freshers' Fair entry; Quiz Night is only asserted to be somewhere in
            // the list.
            Do("tap list 0");
            Assert.Contains("#DetailsName \"Freshers' Fair\"", Screen);
            Assert.Contains("#DetailsText \"Meet the clubs and societies in the main hall.\"", Screen);

            Do("tap DetailsMap");
            // The venue in the geo query is URL-escaped: each space becomes %20 and the comma %2C.
            Assert.Equal("android.intent.action.VIEW geo:53.4808,-2.2426?q=Main%20Hall%2C%20Northgate%20College", Opened);
            Do("tap DetailsPhone");
            Assert.Equal("android.intent.action.DIAL tel:0161 496 0001", Opened);
            Do("tap DetailsWebsite");
            Assert.Equal("android.intent.action.VIEW https://example.org/freshers", Opened);
        }

        [Fact]
        public void Event_AttendThenLeave_ChangesTheButtonTheCountAndTheAttendees()
        {
            StartSignedIn();
            // The event is opened by tapping its visible name on Explore, not through the events
            // list.
            Do("menu Explore", "tap Freshers' Fair", "tap DetailsAttendButton");
            Assert.Contains("#DetailsAttendButton \"Leave event\"", Screen);
            // Joining raises the count to three; leaving below takes it back to two.
            Assert.Contains("#DetailsAttendees \"(3)\"", Screen);

            Do("tap DetailsAttendees");
            Assert.Contains("#UserNameTextView \"Ruby Fenwick\"", Screen);

            // back returns from the attendee list to the event details, where the same button now
            // leaves.
            Do("back", "tap DetailsAttendButton");
            Assert.Contains("#DetailsAttendButton \"Join event\"", Screen);
            Assert.Contains("#DetailsAttendees \"(2)\"", Screen);
            // The trailing -> 200 makes the check require the server's answer code as well as the
            // route and event id 31.
            Assert.True(_server.Received("PUT /MobileAPI/Action/Events/LeaveEvent/31 -> 200"));
        }

        [Fact]
        public void EventAttendees_ListThoseAttending()
        {
            StartSignedIn();
            Do("menu Explore", "tap Freshers' Fair", "tap DetailsAttendees");

            Assert.Contains("Activity: EventAttendeesActivity", Screen);
            Assert.Contains("#UserNameTextView \"Nia Lloyd\"", Screen);
            Assert.Contains("#UserNameTextView \"Owen Pryce\"", Screen);
        }

        [Fact]
        public void ThingsToDo_ListOpensOneWithItsMapAndPhone()
        {
            StartSignedIn();
            Do("menu Explore", SeeMoreThingsToDo);
            Assert.Contains("Activity: ThingsToDoActivity", Screen);
            Assert.Contains("\"Join a sports team\"", Screen);

            // Row 0 is the library-account entry; the sports-team text above is only asserted to
            // be somewhere on screen.
            Do("tap list 0");
            Assert.Contains("#DetailsName \"Set up your library account\"", Screen);
            Assert.Contains("#DetailsAdditionalInformation \"Open until nine in term time.\"", Screen);
            Do("tap DetailsMap");
            Assert.Equal("android.intent.action.VIEW geo:53.4812,-2.2431?q=Library%2C%20Northgate%20College", Opened);
            Do("tap DetailsPhone");
            Assert.Equal("android.intent.action.DIAL tel:0161 496 0002", Opened);
        }

        [Fact]
        public void Benefits_ListOpensOneAndItsWebsite()
        {
            StartSignedIn();
            Do("menu Explore", SeeMoreBenefits);
            Assert.Contains("Activity: BenefitsActivity", Screen);
            Assert.Contains("#BenefitNameTextView \"Free bike check\"", Screen);

            Do("tap list 0");
            Assert.Contains("#DetailsName \"10% off at the campus café\"", Screen);
            Assert.Contains("#DetailsVoucherCode \"CAFE10\"", Screen);
            Do("tap DetailsWebsite");
            Assert.Equal("android.intent.action.VIEW https://example.org/cafe", Opened);
        }
    }
}
