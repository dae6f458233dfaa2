/*
 * Navigation payload listing image URLs and the index of the image to show first.
 */
using CaldaTia.Core.Interfaces;

namespace CaldaTia.Core.NavigationParameters;

public class FullScreenGalleryNavigationParameter : INavigationParameter
{
    public string Key => "FullScreenGalleryNavigationParameter";

    public List<string> ImageUrls { get; set; }

    public int StartImageIndex { get; set; }
}
