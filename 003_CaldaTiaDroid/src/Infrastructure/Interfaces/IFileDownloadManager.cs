/*
 * Two download contracts. The manager starts file or support-attachment downloads and can flush.
 * The request host exposes the Android context calls a download needs: registering and
 * unregistering receivers, getting system services and starting activities.
 */
using Android.Content;
using CaldaTia.Core;
using System.Threading.Tasks;
using System;

namespace CaldaTia.Droid.Infrastructure.Interfaces
{
    public interface IFileDownloadManager
    {
        void DownloadFile(string fileUrl, string fileName);

        Task DownloadSupportAttachmentAsync(string guid, string fileName, SupportViewState supportViewState);

        void Flush();
    }

    public interface IFileDownloadRequest
    {
        Intent? RegisterReceiver(BroadcastReceiver? broadcastReceiver, IntentFilter? intentFilter);

        void UnregisterReceiver(BroadcastReceiver? broadcastReceiver);

        Java.Lang.Object? GetSystemService(string name);

        void StartActivity(Intent? intent);
    }
}
