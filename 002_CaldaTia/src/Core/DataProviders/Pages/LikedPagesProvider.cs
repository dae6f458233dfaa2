/*
 * Supplies liked pages in the Premise category to the base provider's paging, and exposes the IDs
 * of the pages loaded so far.
 */
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Pages;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CaldaTia.Core.DataProviders.Pages
{
    public class LikedPagesProvider : BasePagesProvider
    {
        protected override Task<PageSummaryCollectionDTO> GetPagesData(int count, int numOfPages)
        {
            return TorrarelApi.GetLikedPages(count, numOfPages, PageCategory.Premise);
        }
        public IEnumerable<int> LikedPageIds => Pages.Select(p => p.Id);
    }
}
