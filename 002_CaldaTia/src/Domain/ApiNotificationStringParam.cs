/*
 * One ordered text parameter of a notification, stored by SQLite with an ID that is incremented
 * automatically.
 */
using SQLite;

namespace CaldaTia.Domain
{
    public class ApiNotificationStringParam
    {
        [PrimaryKey, AutoIncrement] public int ID { get; set; }
        public int NotificationID { get; set; }
        public int ParamOrder { get; set; }
        public string Text { get; set; }
    }
}
