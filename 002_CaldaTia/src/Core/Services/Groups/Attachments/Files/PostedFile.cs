/*
 * A plain data holder for one posted file; its posting date is kept as a string.
 */
namespace CaldaTia.Core.Services.Groups.Attachments.Files
{
    public class PostedFile
    {
        public string Url { get; set; }
        public string FileName { get; set; }
        public string PostedBy { get; set; }
        public string PostedOn { get; set; }
    }
}
