/*
 * Shared paging for a group's file and image lists. A subclass supplies GetFilesInternal, which
 * queries the API with GroupId, skip, NumberOfItemsToFetch and the selected sort option. GetFiles
 * turns that raw list into a ProgressivelyLoaded page. SortOptions must be assigned before a
 * fetch, and SortBy changes which option the next fetch uses.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Posts;
using CaldaTia.Core.Common;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Interfaces;
using CaldaTia.Core.Services.Groups.Attachments.Sorting;

namespace CaldaTia.Core.Services.Groups.Attachments.Files
{
    public abstract class GroupFilesProviderBase : IFilesProvider
    {
        protected abstract Task<List<PostedFileDTO>> GetFilesInternal(int skip);

        protected TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        /// <summary>
        /// This is the first option with Selected set, or null when none is selected.
        /// FirstOrDefault throws if SortOptions was never assigned.
        /// </summary>
        protected SortOption SelectedSortOption => SortOptions.FirstOrDefault(s => s.Selected);

        public int GroupId { get; set; }

        public int NumberOfItemsToFetch = 21;

        public IEnumerable<SortOption> SortOptions { get; set; }

        public async Task<ProgressivelyLoaded<PostedFileDTO>> GetFiles(int skip)
        {
            var result = await GetFilesInternal(skip);

            if (result == null)
            {
                return new ProgressivelyLoaded<PostedFileDTO>();
            }

            // A short batch is returned whole, and it marks the end of the list.
            if (result.Count < NumberOfItemsToFetch)
            {
                return new ProgressivelyLoaded<PostedFileDTO>
                {
                    Items = result,
                    CanFetchMore = false
                };
            }

            // A full batch of 21 yields 20 items. The dropped item only shows that more rows
            // exist.
            return new ProgressivelyLoaded<PostedFileDTO>
            {
                Items = result.GetRange(0, NumberOfItemsToFetch - 1),
                CanFetchMore = true
            };
        }

        /// <summary>
        /// After this loop only options equal to sortOption by field Value and order remain
        /// selected, and every other option is cleared.
        /// </summary>
        public void SortBy(SortOption sortOption)
        {
            foreach (var option in SortOptions)
            {
                option.Selected = option.IsSameAs(sortOption);
            }
        }
    }
}
