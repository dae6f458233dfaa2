/*
 * The same attachment shape, used for files attached to a comment.
 */
namespace CaldaTia.Core.Pages.PageTimeline
{
    public class PagePostCommentAttachment
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public PagePostAttachmentType Type { get; set; }
    }
}
