/*
 * Batch of admin pages; UserPages has no default and is null until set.
 */
using System.Collections.Generic;

namespace StudentEngage.Models.Dtos.AdminPages
{
    public class AdminPagesCollectionDTO
    {
        public bool HasMoreResults { get; set; }
        public IEnumerable<AdminPageDTO> UserPages { get; set; }
    }
}
