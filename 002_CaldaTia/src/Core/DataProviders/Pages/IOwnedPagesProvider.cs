/*
 * Declares a paged source of page summaries, readable through the list, the indexer and Count.
 * HasMorePages goes with the asynchronous LoadMorePages and Initialize, and DataUpdated is a
 * settable callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using StudentEngage.Models.Dtos.Pages;
namespace CaldaTia.Core.DataProviders.Pages
{
    public interface IOwnedPagesProvider
    {
        List<PageSummaryDTO> Pages { get; set; }
        PageSummaryDTO this[int index] { get; }
        int Count { get; }
        bool HasMorePages { get; }
        Task LoadMorePages();
        Task Initialize();
        Action DataUpdated { get; set; }
    }
}
