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

        public ApiNotificationDtoViewModel(StudentEngage.Models.MobileApi.Notification n)
        {
            Id = n.NotificationId;
        }
    }
}
