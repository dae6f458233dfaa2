/*
 * Kind of content in a chat item: text, image or file.
 */
namespace StudentEngage.Models
{
    public enum ChatContentType
    {
        Text,
        Image,
        File
    }
}
