/*
 * Drives the notifications tab and incoming pushes on the Device against the server: opening,
 * deleting and clearing notifications, quiet-hour settings and phone registration. Results are
 * checked on screen, through the intents ActivityHost records, and in the server's request log,
 * where a check ending in -> 200 also requires that answer code. Push commands name a context, a
 * target and a notification id, and each context opens its own screen.
 */
using System.Linq;
using Android.Host;
using Xunit;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// The notifications tab's jobs and push notifications, driven on the Device against the server stand-in.
    /// </summary>
    public sealed class NotificationsJobsTests : JobsTestBase
    {
        /// <summary>
        /// One link serves both the tapped list entry and the pushed one, so both checks compare
        /// against the same URL.
        /// </summary>
        private const string Link = "https://example.org/freshers";

        [Fact]
        public void OpenNotification_MarksItReadAndOpensItsTarget()
        {
            StartSignedIn();
            Assert.Contains("tab \"Notifications\" (2)", Screen);
            Do("menu Notifications");
            // Once the tab is selected it shows no unread count.
            Assert.DoesNotContain("tab \"Notifications\" [selected] (", Screen);

            // Here row n pairs with notification id 5001 + n: row 5 is 5006, row 2 is 5003 and row
            // 1 is 5002.
            Do("tap list 5");
            Assert.Equal(Link, ActivityHost.ExternalIntents.Last().DataString);
            Assert.True(_server.Received("PUT /MobileAPIV2/notifications/MarkRead?notificationId=5006"));

            // A notification with no target is marked read and opens nothing.
            var opened = ActivityHost.ExternalIntents.Count;
            Do("tap list 2");
            // Received matches any part of a logged line, so this check ignores the verb and the
            // path.
            Assert.True(_server.Received("MarkRead?notificationId=5003"));
            Assert.Equal(opened, ActivityHost.ExternalIntents.Count);
            Assert.Contains("Activity: MainActivity", Screen);

            // A liked group post opens through the group's posts.
            Do("tap list 8");
            Assert.Contains("#post_text \"Bring your own clocks on Thursday.\"", Screen);
            Assert.True(_server.Received("GET /api/groups/posts/605 -> 200"));
        }

        [Fact]
        public void OpenGroupInvite_OpensThePendingGroups()
        {
            StartSignedIn();
            Do("menu Notifications", "tap list 3");

            Assert.Contains("Activity: GroupsActivity", Screen);
            Assert.Contains("tab \"Pending\" [selected]", Screen);
        }

        [Fact]
        public void SwipeNotification_DeletesIt()
        {
            StartSignedIn();
            Do("menu Notifications", "swipe list 1");

            Assert.DoesNotContain("There is a new post in Chess Club.", Screen);
            Assert.True(_server.Received("DELETE /MobileApiV2/Notifications?notificationId=5002 -> 200"));
            Do("refresh list");
            Assert.DoesNotContain("There is a new post in Chess Club.", Screen);

            // Once the last one is swiped away, the empty list says so.
            Do(Enumerable.Repeat("swipe list 0", 8).ToArray());
            Assert.Contains("No notifications", Screen);
        }

        [Fact]
        public void ClearNotifications_AsksFirst()
        {
            StartSignedIn();
            Do("menu Notifications", "tap \"Clear notifications\"", "dialog No");
            Assert.Contains("Welcome to Northgate College.", Screen);
            // Answering No sends nothing, so no log line contains the clear-all route.
            Assert.False(_server.Received("deleteallnotifications"));

            Do("tap \"Clear notifications\"", "dialog Yes");

            Assert.Contains("No notifications", Screen);
            Assert.DoesNotContain("Welcome to Northgate College.", Screen);
            Assert.True(_server.Received("PUT /MobileAPIV2/notifications/deleteallnotifications -> 200"));
        }

        [Fact]
        public void QuietHours_AreSavedAndReadBack()
        {
            StartSignedIn();
            Do("menu Notifications", "tap \"Edit mute settings\"", "tap WeekDaysSwitchButton",
               "tap MuteWeekDaysStartTime", "dialog 22:30", "dialog OK",
               "tap MuteWeekDaysEndTime", "dialog 7:15", "dialog OK", "tap UpdateButton");
            Assert.Contains("Activity: MainActivity", Screen);
            Assert.True(_server.Received("POST /api/mute-settings -> 200"));

            Do("tap \"Edit mute settings\"");

            var screen = Screen;
            Assert.Contains("#WeekDaysSwitchButton [checked]", screen);
            Assert.Contains("#WeekDaysStartTime \"22:30\"", screen);
            Assert.Contains("#WeekDaysEndTime \"7:15\"", screen);
            Assert.Contains("#WeekendsSwitchButton [unchecked]", screen);
        }

        [Fact]
        public void SignIn_RegistersThePhoneOnce()
        {
            StartSignedIn();
            Do("menu Notifications", "tap \"Edit mute settings\"", "back");

            Assert.Contains("Activity: MainActivity", Screen);
            // Leaving and reopening the mute settings must not register again: exactly one
            // register line, with deviceType Android.
            Assert.Single(_server.Log, line => line.StartsWith("POST /api/devices/register?deviceId=stand-in-") && line.Contains("deviceType=Android"));
        }

        [Fact]
        public void Push_OpensItsTargetAndMarksItRead()
        {
            StartSignedIn();
            Do("menu Notifications", "tap \"Edit mute settings\"");

            // The command gives the push's context, its target and its notification id; the phone
            // is on the mute settings screen when it arrives.
            Do($"push SE_DynamicLink {Link} 5006");
            Assert.Equal(Link, ActivityHost.ExternalIntents.Last().DataString);
            Assert.True(_server.Received("PUT /MobileAPIV2/notifications/MarkRead?notificationId=5006 -> 200"));
            Assert.Contains("Activity: MainActivity", Screen);

            // A push of no known context opens the notifications tab and is not marked read.
            Do("menu Home", "push Unknown 0 5001");
            Assert.Contains("tab \"Notifications\" [selected]", Screen);
            // No log line mentions 5001, so the unknown push was not marked read.
            Assert.False(_server.Received("notificationId=5001"));

            Do("push GroupPost 601 5002");
            Assert.Contains("#post_text \"Anyone up for chess after lunch?\"", Screen);
            Assert.True(_server.Received("GET /api/groups/posts/601 -> 200"));
            // A connection request opens the requests waiting for the user.
            Do("push Connection 0 5007");
            Assert.Contains("tab \"Pending\" [selected]", Screen);
            Assert.Contains("\"Jack Reed\"", Screen);
        }
    }
}
