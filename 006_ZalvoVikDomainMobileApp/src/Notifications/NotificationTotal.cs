namespace ZalvoVik.Domain.MobileApp.Notifications
{
    /// <summary>
    /// The counts behind the app's badges: unread notifications, unread messages and connection
    /// requests waiting for the user.
    /// </summary>
    public class NotificationTotal
    {
        public int Notifications { get; set; }
        public int Messages { get; set; }
        public int ConnectionRequests { get; set; }
    }
}
