/*
 * Holds a list of page summaries loaded in chunks from an API call that each subclass supplies
 * through GetPagesData(offset, size). Initialize replaces the list from offset zero and then
 * raises DataUpdated, even when the response is null. LoadMorePages appends the next chunk at
 * offset Count. A null response leaves both the list and HasMorePages unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StudentEngage;
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Pages;

namespace CaldaTia.Core.DataProviders.Pages
{
    public abstract class BasePagesProvider
    {
        protected TorrarelApi TorrarelApi => Core.Environment.AppEnvironment.Current.TorrarelApi;

        public List<PageSummaryDTO> Pages { get; set; } = new List<PageSummaryDTO>();

        public int Count => Pages?.Count ?? 0;

        public bool HasMorePages { get; set; }

        public PageSummaryDTO this[int index] => Pages[index];

        public Action DataUpdated { get; set; }

        public async Task Initialize()
        {
            // Asks for at least 20 pages and never fewer than are already loaded, so a refresh
            // keeps the list length: with 35 loaded it requests 35 from offset 0.
            PageSummaryCollectionDTO pagesData = await GetPagesData(0, Count <= NumberOfPagesToFetch ? NumberOfPagesToFetch : Count);
            if (pagesData != null)
            {
                Pages = pagesData.UserPages.ToList();
                HasMorePages = pagesData.HasMoreResults;
            }

            DataUpdated?.Invoke();
        }

        public async Task LoadMorePages()
        {
            PageSummaryCollectionDTO pagesData = await GetPagesData(Count, NumberOfPagesToFetch);
            if (pagesData != null)
            {
                Pages.AddRange(pagesData.UserPages);
                HasMorePages = pagesData.HasMoreResults;
            }
        }

        /// <summary>
        /// The number of Pages to fetch when requesting more Pages
        /// </summary>
        public const int NumberOfPagesToFetch = 20;

        protected abstract Task<PageSummaryCollectionDTO> GetPagesData(int count, int numOfPages);
    }
}
