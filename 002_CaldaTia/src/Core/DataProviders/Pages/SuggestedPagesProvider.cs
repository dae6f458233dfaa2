/*
 * Supplies suggested pages in the Premise category to the base provider's paging, passing through
 * its offset and size.
 */
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Pages;
using System.Threading.Tasks;

namespace CaldaTia.Core.DataProviders.Pages
{
    public class SuggestedPagesProvider : BasePagesProvider
    {
        protected override Task<PageSummaryCollectionDTO> GetPagesData(int count, int numOfPages)
        {
            return TorrarelApi.GetSuggestedPages(count, numOfPages, PageCategory.Premise);
        }
    }
}
