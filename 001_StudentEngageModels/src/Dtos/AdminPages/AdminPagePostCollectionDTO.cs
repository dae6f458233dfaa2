/*
 * One batch of admin page posts plus whether more remain; Posts starts empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace StudentEngage.Models.Dtos.AdminPages
{
    public class AdminPagePostCollectionDTO
    {
        public bool HasMoreResults { get; set; }
        public IEnumerable<AdminPagePostDTO> Posts { get; set; } = Enumerable.Empty<AdminPagePostDTO>();
    }
}
