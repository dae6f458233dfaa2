/*
 * Delivery state of a message; Sent is zero, so an unset status reads as Sent.
 */
namespace StudentEngage.Models
{
    public enum MessageStatus
    {
        Sent,
        Sending,
        Failed
    }
}
