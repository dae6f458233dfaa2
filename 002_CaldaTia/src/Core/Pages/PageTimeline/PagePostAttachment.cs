/*
 * One file attached to a post: where it is, its name and its kind.
 */
namespace CaldaTia.Core.Pages.PageTimeline
{
    public class PagePostAttachment
    {
        public string Url { get; set; }
        public string Name { get; set; }

        public PagePostAttachmentType Type { get; set; }
    }
}
