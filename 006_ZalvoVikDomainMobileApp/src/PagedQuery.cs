/*
 * Holds a page size and page number as plain settable ints.
 */
namespace ZalvoVik.Domain.MobileApp
{
    public class PagedQuery
    {
        public int PageSize { get; set; }
        public int PageNumber { get; set; }
    }
}
