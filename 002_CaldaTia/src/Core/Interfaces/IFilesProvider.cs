/*
 * Contract for paging posted files. GetFiles takes a skip count and returns a progressively loaded
 * batch, SortOptions lists the available choices, and SortBy applies one of them.
 */
using StudentEngage.Models.Dtos.Posts;
using System.Collections.Generic;
using System.Threading.Tasks;
using CaldaTia.Core.Common;
using CaldaTia.Core.Services.Groups.Attachments.Sorting;

namespace CaldaTia.Core.Interfaces
{
    public interface IFilesProvider
    {
        Task<ProgressivelyLoaded<PostedFileDTO>> GetFiles(int skip);

        IEnumerable<SortOption> SortOptions { get; }

        void SortBy(SortOption sortOption);
    }
}
