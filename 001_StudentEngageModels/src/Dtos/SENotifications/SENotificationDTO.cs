/*
 * One notification for a user, with its sender, context, message, optional priority and expiry,
 * and a link target.
 */
using Newtonsoft.Json.Linq;
using System;

namespace StudentEngage.Models.Dtos.SENotifications
{
    public class SENotificationDTO
    {
        #region Initialisers
        #endregion

        #region Properties
        public string Username { get; set; }
        public string NotificationType { get; set; }
        public string Sendername { get; set; }
        public int? ContextId { get; set; }
        public Guid ContextUId { get; set; }
        public string Message { get; set; }
        public int? Priority { get; set; }
        public DateTime? ExpireDate { get; set; }

        public string LinkResourceType { get; set; }
        /// <summary>
        /// Link parameters are kept as a raw JSON array, so any shape passes through untyped.
        /// </summary>
        public JArray LinkResourceParameters { get; set; }
        #endregion

    }
}
