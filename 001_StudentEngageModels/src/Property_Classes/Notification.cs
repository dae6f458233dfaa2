namespace StudentEngage.Models.Property_Classes
{
    /// <summary>
    /// One notification of the user (its body, type, time and unread flag, and the display text
    /// built from its format string): the MobileApi type under the namespace the app imports.
    /// </summary>
    public class Notification : MobileApi.Notification
    {
    }
}
