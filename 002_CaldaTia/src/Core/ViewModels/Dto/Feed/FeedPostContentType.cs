/*
 * Feed post content kinds; Removed is first, so it is the default.
 */
namespace CaldaTia.Core.ViewModels.Dto.Feed;

public enum FeedPostContentType
{
    Removed,
    AttachedFiles,
    AttachedImages,
    Youtube,
    LoadingOpenGraph,
    OpenGraphContent,
    Text,
    AttachedFilesAndImages,
}
