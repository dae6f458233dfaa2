/*
 * Holds an attachment's file path together with an integer attachment type, both set through the
 * constructor.
 */
namespace CaldaTia.Core.Attachments
{
    public class Attachments
    {
        public string FilePath { get; set; }
        public int AttachmentType { get; set; }

        public Attachments(string filePath, int attachmentType)
        {
            this.FilePath = filePath;
            this.AttachmentType = attachmentType;
        }
    }
}
