/*
 * Pairs a file name with an image held as a string.
 */
namespace ZalvoVik.Domain.MobileApp.Posts
{
    public class AttachedImage : IAttachedImage
    {
        public string Filename { get; set; }
        public string Image { get; set; }
    }
}
