/*
 * Receives the URL string of a picked image through a single setter.
 */
namespace CaldaTia.Core.ViewModels.Base;

public interface IOnImagePicked
{
    void SetPickedImageUrl(string url);
}
