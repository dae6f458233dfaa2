/*
 * String constants naming the context of a push notification, from messages, connections and
 * profiles to groups, user pages and the SE_ prefixed areas. As const fields, their values are
 * copied into any calling assembly at compile time, so those assemblies must be rebuilt after a
 * value changes.
 */
namespace StudentEngage.Models.Property_Classes
{
    public static class PushNotificationContext
    {
        /// <summary>
        /// Each value spells its own field name exactly, so an identifier and its string stay
        /// interchangeable only while the two are kept identical.
        /// </summary>
        public const string Unknown = "Unknown";
        public const string InstantMessage = "InstantMessage";
        public const string Connection = "Connection";
        public const string Profile = "Profile";
        public const string ProfilePost = "ProfilePost";
        public const string Group = "Group";
        public const string GroupPost = "GroupPost";
        public const string GroupInvite = "GroupInvite";
        public const string UserPage = "UserPage";
        public const string UserPagePost = "UserPagePost";
        /// <summary>
        /// The SE_ entries keep their underscores in both name and value; SE_SupportHub_Enquiry
        /// differs from SE_SupportHub only by its suffix.
        /// </summary>
        public const string SE_Application = "SE_Application";
        public const string SE_Timetable = "SE_Timetable";
        public const string SE_StudyGoals = "SE_StudyGoals";
        public const string SE_StudyRoutes = "SE_StudyRoutes";
        public const string SE_Exam = "SE_Exam";
        public const string SE_SupportHub = "SE_SupportHub";
        public const string SE_DynamicLink = "SE_DynamicLink";
        public const string SE_SupportHub_Enquiry = "SE_SupportHub_Enquiry";
    }
}
