/*
 * Supplies owned pages in the Premise category to the base provider's paging, passing through the
 * offset and size it asks for.
 */
using StudentEngage.Models;
using StudentEngage.Models.Dtos.Pages;
using System.Threading.Tasks;

namespace CaldaTia.Core.DataProviders.Pages
{
    public class OwnedPagesProvider : BasePagesProvider, IOwnedPagesProvider
    {
        protected override Task<PageSummaryCollectionDTO> GetPagesData(int count, int numOfPages)
        {
            return TorrarelApi.GetOwnedPages(count, numOfPages, PageCategory.Premise);
        }
    }
}
