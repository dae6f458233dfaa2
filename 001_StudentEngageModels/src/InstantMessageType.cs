/*
 * Kind of instant message, text, image or file; TextMessage is the default.
 */
namespace StudentEngage.Models
{
    public enum InstantMessageType
    {
        TextMessage,
        ImageMessage,
        FileMessage,
    }

}
