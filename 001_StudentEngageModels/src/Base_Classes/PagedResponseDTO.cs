/*
 * Paging summary sent with a page of rows; every count is zero until filled in.
 */
namespace StudentEngage.Models.Base_Classes
{
    public class PagedResponseDTO
    {
        public int TotalRows { get; set; }
        public int TotalPages { get; set; }
        public int PageRows { get; set; }
        public int PageNumber { get; set; }
    }
}
