using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.Collections
{
    /// <summary>
    /// One page of a microservice listing. NextLink is the opaque continuation to ask for the
    /// next page with; it is null on the last page. Count is the number of items on this page.
    /// </summary>
    public class PagedCollection<T>
    {
        public List<T> Collection { get; set; } = new List<T>();
        public int Count { get; set; }
        public string NextLink { get; set; }
    }
}
