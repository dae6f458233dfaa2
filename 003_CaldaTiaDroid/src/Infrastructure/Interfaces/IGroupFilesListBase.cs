/*
 * Paged file loading for group lists, given how many items are already visible, returning the next
 * progressively loaded batch.
 */
using StudentEngage.Models.Dtos.Posts;
using System.Threading.Tasks;
using CaldaTia.Core.Common;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IGroupFilesListBase : ILayoutInflater
    {
        Task<ProgressivelyLoaded<PostedFileDTO>> LoadMoreFiles(int alreadyVisibleItemsCount);
    }
}
