/*
 * Pairs a file name with a download URL string.
 */
namespace ZalvoVik.Domain.MobileApp.Posts
{
    public class AttachedFile : IAttachedFile
    {
        public string Filename { get; set; }
        public string DownloadURL { get; set; }
    }
}
