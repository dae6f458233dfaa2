/*
 * An image attachment given by a file name and the image itself held as a string.
 */
namespace ZalvoVik.Domain.MobileApp.Posts
{
    public interface IAttachedImage
    {
        string Filename { get; set; }
        string Image { get; set; }
    }
}
