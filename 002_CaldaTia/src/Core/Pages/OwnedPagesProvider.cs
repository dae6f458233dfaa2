/*
 * Loads the user's owned pages from the Torrarel API in batches of 20, for callers that use
 * IOwnedPagesProvider. Initialize records diagnostic details as it goes. If anything throws, it
 * reports the exception with those details to App Center Crashes and does not rethrow.
 * LoadMorePages appends the next batch from the current count and has no such handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CaldaTia.Core.Environment;
using CaldaTia.Core.Framework;

namespace CaldaTia.Core.Pages
{
    public class OwnedPagesProvider : IOwnedPagesProvider
    {
        public const int NumberOfPagesToFetch = 20;
        /// <summary>
        /// Starts as null, unlike the liked-pages list; Count reports 0 until a response arrives.
        /// </summary>
        public List<UserPageSummary> Pages { get; set; }

        private TorrarelApi TorrarelApi => AppEnvironment.Current.TorrarelApi;

        public int Count => Pages?.Count ?? 0;

        public bool HasMorePages { get; set; }

        public UserPageSummary this[int index] => Pages[index];

        public Action DataUpdated { get; set; }

        public async Task Initialize()
        {
            var debugDetails = new Dictionary<string, string>();
            try
            {
                // Recorded first, so every crash report carries the user's ID.
                debugDetails.Add("User ID", new UserContext().Id.ToString());

                var pagesCollection = await TorrarelApi.GetOwnedPages(0, Count <= NumberOfPagesToFetch ? NumberOfPagesToFetch : Count, PageCategory.Default);
                // These null flags let a report tell a missing response apart from a missing page
                // list when the ToList call below throws.
                debugDetails.Add($"{nameof(pagesCollection)} == null", (pagesCollection == null).ToString());

                if (pagesCollection != null)
                {
                    debugDetails.Add($"{nameof(pagesCollection)}.{nameof(pagesCollection.UserPages)} == null", (pagesCollection.UserPages == null).ToString());
                }

                if (pagesCollection != null)
                {
                    Pages = pagesCollection.UserPages.ToList();
                    HasMorePages = pagesCollection.HasMoreResults;
                }

                // Skipped if an exception is caught, so listeners hear nothing on failure.
                DataUpdated?.Invoke();
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex, debugDetails);
            }
        }

        public async Task LoadMorePages()
        {
            // Exceptions here reach the caller rather than the crash reporter.
            var response = await TorrarelApi.GetOwnedPages(Count, NumberOfPagesToFetch, PageCategory.Default);

            if (response != null)
            {
                Pages.AddRange(response.UserPages);
                HasMorePages = response.HasMoreResults;
            }
        }
    }
}
