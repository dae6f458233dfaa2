/*
 * Analyzes a URL and asynchronously returns its Open Graph content, optionally reporting through a
 * parse callback.
 */
using System.Threading.Tasks;
using CaldaTia.Core.Services.Thumbnail;

namespace CaldaTia.Core.Interfaces
{
    public interface IOpenGraphLoader
    {
        Task<OpenGraphContent> AnalyzeUrl(string inputUrl, IOpenGraphParseCallback callback = null);
    }
}
