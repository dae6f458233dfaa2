/*
 * Sets the page number and size from the constructor, defaulting to the first page of 20.
 */
namespace CaldaTia.Core.Domain
{
    public class PagedQuery : StudentEngage.Models.Base_Classes.PagedQuery
    {
        /// <summary>
        /// The initializer runs after the constructor and overrides its size, giving page 0 with
        /// 1000 items.
        /// </summary>
        public static PagedQuery GetAll()
        {
            return new PagedQuery(0, 20)
            {
                PageNumber = 0,
                PageSize = 1000,
            };
        }

        public PagedQuery(int pageNumber = 0, int pageSize = 20)
        {
            PageNumber = pageNumber;
            PageSize = pageSize;
        }
    }
}
