using ReactiveUI;

namespace CaldaTia.Core.ViewModels.Dto.Notification
{
    /// <summary>
    /// One notification of the notifications tab; Id is the notification's id, used to mark it
    /// read, delete it and find its DTO again.
    /// </summary>
    public class ApiNotificationDtoViewModel : ReactiveObject
    {
        public int Id { get; }

        /// <summary>The notification's text (its format string filled in), for the notification rows.</summary>
        public string Text { get; }

        public string ImageUrl { get; }

        public System.DateTime Timestamp { get; }

        public bool IsUnread { get; }

        public ApiNotificationDtoViewModel(StudentEngage.Models.MobileApi.Notification n)
        {
            Id = n.NotificationId;
            Text = n.Body == null ? null : n.GetHtmlDisplay(false);
            ImageUrl = n.ImageUrl;
            Timestamp = n.Timestamp;
            IsUnread = n.Unread;
        }
    }
}
