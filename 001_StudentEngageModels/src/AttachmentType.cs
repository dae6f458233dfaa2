/*
 * Kind of an attachment, image or other file; Image is the default value.
 */
namespace StudentEngage.Models
{
    public enum AttachmentType
    {
        Image,
        File,
    }
}
