/*
 * Outcome of adding a notification: the recipient, the notification type, the context it refers to
 * by an optional integer ID and by a Guid, and a status string.
 */
using System;

namespace StudentEngage.Models.Dtos.SENotifications
{
    public class AddNotificationResultDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string Username { get; set; }
        public string NotificationType { get; set; }
        public int? ContextId { get; set; }
        public Guid ContextUId { get; set; }
        public string Status { get; set; }
        #endregion

    }
}
