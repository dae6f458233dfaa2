using System;
using System.Net;
using System.Threading.Tasks;

namespace CaldaTia.Interfaces
{
    /// <summary>
    /// Interface for TORRAREL api client used for calling TORRAREL api's and other api's defined throughout the app
    /// </summary>
    public interface ITorrarelApiClient : IDisposable
    {
        /// <summary>
        /// Sets a header that is used for the current client connection
        /// </summary>
        /// <param name="header"></param>
        /// <param name="value"></param>
        void SetHeader(HttpRequestHeader header, string value);

        /// <summary>
        /// Allows to download a file from the given url 
        /// </summary>
        /// <param name="address"></param>
        /// <param name="downloadedFileLocation"></param>
        Task DownloadFileTaskAsync(Uri address, string downloadedFileLocation);
    }
}
