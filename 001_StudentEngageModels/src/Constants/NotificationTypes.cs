/*
 * Two fixed lists of notification types that callers test membership against.
 */
using System.Collections.Generic;

namespace StudentEngage.Models.Constants
{
    public static class NotificationTypes
    {
        /// <summary>
        /// Holds three types: the timetable change and the two query notifications.
        /// </summary>
        public static IReadOnlyList<NotificationType> GuidTypeNotifications = new NotificationType[]
        {
            NotificationType.SE_MyTimetableTimetableChange,
            NotificationType.SE_Query_Updated,
            NotificationType.SE_Query_Closed,
        };

        /// <summary>
        /// Holds only SE_DynamicLink.
        /// </summary>
        public static IReadOnlyList<NotificationType> ContextIdNotRequired = new NotificationType[]
        {
            NotificationType.SE_DynamicLink,
        };
    }
}
