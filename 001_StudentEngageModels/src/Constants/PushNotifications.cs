/*
 * Fixed slot positions for two counters: 0 for unread messages, 1 for unviewed notifications.
 */
namespace StudentEngage.Models.Constants
{
    public static class PushNotifications
    {
        public const int UnreadMessagesIndex = 0;
        public const int UnviewedNotificationsIndex = 1;
    }
}
