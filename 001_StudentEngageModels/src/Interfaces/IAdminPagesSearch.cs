/*
 * Read-only search input for admin pages, implemented by AdminPagesSearchDTO.
 */
using StudentEngage.Models.Dtos.AdminPages;

namespace StudentEngage.Models.Interfaces
{
    public interface IAdminPagesSearch
    {
        int Skip { get; }
        int Take { get; }
        string PageName { get; }
        PageSearchType PageSearchType { get; }
    }
}
