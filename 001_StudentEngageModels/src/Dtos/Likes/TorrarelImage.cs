using System;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace StudentEngage.Models.Dtos.Likes
{
    /// <summary>
    /// A picture (such as a profile image) fetched from its URL into a local file, so lists can
    /// show it from disk. The file name is derived from the URL, so a picture is downloaded once.
    /// </summary>
    public class TorrarelImage
    {
        private static readonly HttpClient Client = new HttpClient();

        private readonly string _url;

        public TorrarelImage(string url)
        {
            _url = url;
        }

        /// <summary>
        /// The local file holding the picture, or null when there is no URL or it can't be
        /// fetched.
        /// </summary>
        public async Task<string> GetImage()
        {
            if (string.IsNullOrWhiteSpace(_url) || !Uri.TryCreate(_url, UriKind.Absolute, out var uri))
            {
                return null;
            }

            var folder = Path.Combine(Path.GetTempPath(), "TorrarelImages");
            var hash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(_url)));
            var path = Path.Combine(folder, hash + Path.GetExtension(uri.AbsolutePath));
            if (File.Exists(path))
            {
                return path;
            }

            try
            {
                var bytes = await Client.GetByteArrayAsync(uri);
                Directory.CreateDirectory(folder);
                await File.WriteAllBytesAsync(path, bytes);
                return path;
            }
            catch (HttpRequestException)
            {
                return null;
            }
            catch (TaskCanceledException)
            {
                return null;
            }
        }
    }
}
