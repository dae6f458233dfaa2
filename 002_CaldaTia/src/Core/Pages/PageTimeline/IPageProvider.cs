/*
 * Serves one page. Initialize takes its id, and the indexer reads posts by position alongside
 * Count and HasMorePosts. LoadMorePosts fetches further posts, and the like, unlike and
 * admin-thread lookups run asynchronously.
 */
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Pages.Posts;

namespace CaldaTia.Core.Pages.PageTimeline;

public
interface IPageProvider
{
    Task Initialize(int pageId);
    Task LoadMorePosts();
    string PageName { get; }
    bool PageIsReadOnly { get; }
    int PageId { get; }
    string ImageUrl { get; }
    bool HasMorePosts { get; }
    int Count { get; }
    bool IsMyPage { get; }
    bool IsLikedPage { get; }
    UserPagePostDTO this[int index] { get; }
    Task UnLikePage();
    Task LikePage();
    Task<int> GetPageAdminMessageThread();
}
