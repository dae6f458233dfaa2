/*
 * Callback that receives Open Graph preview updates: an image placeholder at initialization,
 * visibility, content fields and divider visibility. A flag selects the large or small thumbnail.
 */
namespace CaldaTia.Core.Interfaces
{
    public interface IOpenGraphParseCallback
    {
        void Initialize(string imagePlaceHolder);

        void SetVisibility(bool isVisible, bool isLargeThumbnail);

        void SetContent(string url, string imageUrl, string title, string subHeading1, string subHeading2, bool isLargeThumbnail);

        void SetDividerVisibility(bool isVisible);
    }
}
