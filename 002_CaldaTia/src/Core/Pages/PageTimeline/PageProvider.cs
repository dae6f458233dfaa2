/*
 * Loads a page's timeline for display. Initialize fetches the page details and the first 20 posts.
 * LoadMorePosts appends the next 20 after the last held post id, and the indexer reads posts in
 * stored order. Like and unlike set IsLikedPage at once, then hand the request to the shared like
 * setter, which tracks the server outcome in its own set.
 */
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using StudentEngage.Models.Dtos.Pages.Posts;
using System.Collections.Generic;
using StudentEngage.Models.Dtos.Pages.PageTimelines;
using CaldaTia.Core.Pages.PageLikes;

namespace CaldaTia.Core.Pages.PageTimeline
{
    public class PageProvider : IPageProvider
    {
        private readonly IPageLikeSetter _pageLikeSetter;
        public const int NumberOfPostsToFetch = 20;
        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        public PageProvider(IPageLikeSetter pageLikeSetter)
        {
            _pageLikeSetter = pageLikeSetter;
            Posts = new List<UserPagePostDTO>();
        }

        public string PageName { get; set; }
        public bool PageIsReadOnly { get; set; }
        public string ImageUrl { get; set; }
        public int PageId { get; set; }
        public bool IsMyPage { get; set; }
        public bool IsLikedPage { get; set; }
        public List<UserPagePostDTO> Posts { get; set; }
        public bool HasMorePosts { get; set; }
        public int Count => Posts.Count;
        public UserPagePostDTO this[int index] => Posts[index];

        public async Task UnLikePage()
        {
            IsLikedPage = false;
            await _pageLikeSetter.UnLikePage(PageId);
        }

        public async Task LikePage()
        {
            IsLikedPage = true;
            await _pageLikeSetter.LikePage(PageId);
        }

        /// <summary>
        /// Returns -1 when the API gives no thread, so -1 marks that no admin thread exists.
        /// </summary>
        public async Task<int> GetPageAdminMessageThread()
        {
            var pageAdminsThread = await TorrarelApi.GetPageAdminsThread(PageId);
            return pageAdminsThread?.ThreadId ?? -1;
        }

        public async Task Initialize(int pageId)
        {
            var pageTimelineDto = await TorrarelApi.GetPageTimeline(pageId, NumberOfPostsToFetch).ConfigureAwait(true);
            // On a null timeline nothing changes, PageId included, so later calls keep the
            // previous or default id.
            if (pageTimelineDto != null)
            {
                PageName = pageTimelineDto.PageName;
                Posts = pageTimelineDto.UserPagePostCollectionDto.Posts;
                ImageUrl = pageTimelineDto.ImageUrl;
                PageId = pageId;
                IsLikedPage = pageTimelineDto.IsLikedPage;
                IsMyPage = pageTimelineDto.IsMyPage;
                HasMorePosts = pageTimelineDto.UserPagePostCollectionDto.HasMoreResults;
                PageIsReadOnly = pageTimelineDto.PageIsReadOnly;
            }
        }

        public async Task LoadMorePosts()
        {
            // Posts needs at least one item; the last post's id is the cursor for the next
            // request.
            var lastPostId = Posts[Posts.Count - 1].PostId;

            var result = await TorrarelApi.GetPagePostsWithPostId(PageId, lastPostId, NumberOfPostsToFetch);

            if (result == null)
            {
                return;
            }

            // HasMorePosts is overwritten by each response, so it shows whether the server has
            // posts beyond those loaded.
            Posts.AddRange(result.Posts);
            HasMorePosts = result.HasMoreResults;
        }

    }
}
