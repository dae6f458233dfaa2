/*
 * Search input for admin pages: skip/take paging, a name filter and an active or archived filter.
 */
using StudentEngage.Models.Interfaces;

namespace StudentEngage.Models.Dtos.AdminPages
{
    public class AdminPagesSearchDTO : IAdminPagesSearch
    {
        public int Skip { get; set; }
        public int Take { get; set; }
        public string PageName { get; set; }
        public PageSearchType PageSearchType { get; set; }
    }
}
