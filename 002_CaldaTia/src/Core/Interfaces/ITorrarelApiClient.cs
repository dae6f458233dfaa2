/*
 * Disposable client contract that sets request headers and asynchronously downloads a file from a
 * URI to a local path.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace CaldaTia.Core.Interfaces
{
    public interface ITorrarelApiClient : System.IDisposable
    {
        void SetHeader(HttpRequestHeader header, string value);

        Task DownloadFileTaskAsync(Uri address, string downloadedFileLocation);
    }
}
