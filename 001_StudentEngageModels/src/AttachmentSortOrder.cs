/*
 * Order, descending or ascending, for listing attachments; Desc is the default value.
 */
namespace StudentEngage.Models
{
    public enum AttachmentSortOrder
    {
        Desc,
        Asc
    }
}
