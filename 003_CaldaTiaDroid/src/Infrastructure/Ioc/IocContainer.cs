using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Droid.Interfaces;

namespace CaldaTia.Droid.Infrastructure.Ioc
{
    /// <summary>
    /// Makes the Android implementations of the app's platform services for the screens that
    /// need them.
    /// </summary>
    public static class IocContainer
    {
        public static IBase64ImageFromFileProvider Base64ImageFromFileProvider()
        {
            return new Base64ImageFromFileProvider();
        }

        public static IFileDownloadManager FileDownloadManager(IFileDownloadRequest request)
        {
            return new FileDownloadManager(request);
        }
    }
}
