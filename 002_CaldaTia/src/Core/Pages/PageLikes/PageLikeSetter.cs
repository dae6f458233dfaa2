/*
 * Keeps an in-memory set of liked page ids and updates it optimistically around like and unlike
 * requests. Each request changes the set first, then calls the API. If the call reports failure,
 * the set is restored; on success an analytics event is logged with the page id. DataUpdated is
 * raised in both cases. SetLikes and Clear replace or empty the set without any request or
 * notification.
 */
using StudentEngage.Models.Dtos.Pages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.MessageBusEvents;

namespace CaldaTia.Core.Pages.PageLikes
{
    public class PageLikeSetter : IPageLikeSetter
    {
        /// <summary>
        /// AppEnvironment.Current is read on every use, so the API object current at call time is
        /// used.
        /// </summary>
        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        public Action DataUpdated { get; set; }

        public HashSet<int> LikedPageIds { get; set; }

        public PageLikeSetter()
        {
            LikedPageIds = new HashSet<int>();
        }

        public bool PageIsLiked(int pageId)
        {
            return LikedPageIds.Contains(pageId);
        }

        public async Task LikePage(int pageId)
        {
            LikedPageIds.Add(pageId);
            // Resuming on the captured context means the set changes and DataUpdated below run
            // back on the caller's context.
            var likeSuccess = await TorrarelApi.LikePage(pageId).ConfigureAwait(true);
            if (!likeSuccess)
            {
                LikedPageIds.Remove(pageId);
            }
            else
            {
                var properties = new Dictionary<string, string>();
                properties.Add(AppConstants.AnalyticsPageID, pageId.ToString());
                AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsLikedAPage, properties);
            }

            // Fires after both success and rollback, so listeners can read PageIsLiked again
            // whatever the outcome.
            DataUpdated?.Invoke();
        }

        public async Task UnLikePage(int pageId)
        {
            LikedPageIds.Remove(pageId);
            var unLikeSuccess = await TorrarelApi.UnLikePage(pageId).ConfigureAwait(true);
            if (!unLikeSuccess)
            {
                LikedPageIds.Add(pageId);
            }
            else
            {
                var properties = new Dictionary<string, string>();
                properties.Add(AppConstants.AnalyticsPageID, pageId.ToString());
                AppEnvironment.Current.AnalyticsService.TrackEvent(AppConstants.AnalyticsUnlikedAPage, properties);
            }

            DataUpdated?.Invoke();
        }

        public void SetLikes(IEnumerable<int> likedPageIds)
        {
            // Builds a new set and drops duplicate ids; code holding the previous set instance
            // keeps its old contents.
            LikedPageIds = new HashSet<int>(likedPageIds);
        }

        public void Clear()
        {
            LikedPageIds.Clear();
        }
    }
}
