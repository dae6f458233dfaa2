/*
 * A file attachment given by its file name and a download URL.
 */
namespace ZalvoVik.Domain.MobileApp.Posts
{
    public interface IAttachedFile
    {
        string Filename { get; set; }
        string DownloadURL { get; set; }
    }
}
