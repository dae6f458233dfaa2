using System.Collections.Generic;
using StudentEngage.Models.Attributes;
using StudentEngage.Models.Base_Classes;
using StudentEngage.Models.Property_Classes;

namespace StudentEngage.Models.Dtos.General
{
    /// <summary>
    /// One page of the user's notifications, newest first.
    /// </summary>
    public class NotificationsDTO : PagedResponseDTO
    {
        [PagedData]
        public List<Notification> Notifications { get; set; } = new List<Notification>();
    }
}
