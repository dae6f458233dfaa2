/*
 * Paging request made of a page size and page number, both zero until set.
 */
namespace StudentEngage.Models.Base_Classes
{
    public class PagedQuery
    {
        public int PageSize { get; set; }

        public int PageNumber { get; set; }
    }
}
