/*
 * Downloads files into the app's external downloads folder and opens each saved file with a view
 * intent started through the injected request. DownloadFile fetches a URL with the API's web
 * client. DownloadSupportAttachmentAsync fetches a Base64 attachment from the support microservice
 * and writes its bytes. Both read the current cancellation token before they start, so a Flush
 * during the work leaves the file unopened and any failure unreported.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using CaldaTia.Core;
using CaldaTia.Core.Environment;
using CaldaTia.Droid.Infrastructure.Interfaces;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Droid.Infrastructure.Ioc
{
    /// <summary>
    /// Downloads files into the app's downloads folder and opens each one, once saved, through
    /// the requesting screen. Flush cancels downloads still running (the screen is going away).
    /// </summary>
    public class FileDownloadManager : IFileDownloadManager
    {
        private readonly IFileDownloadRequest _request;
        private CancellationTokenSource _pending = new CancellationTokenSource();

        public FileDownloadManager(IFileDownloadRequest request)
        {
            _request = request;
        }

        /// <summary>
        /// Each call reads the current token itself, so a download started after a Flush gets a
        /// live token.
        /// </summary>
        public async void DownloadFile(string fileUrl, string fileName)
        {
            var token = _pending.Token;
            try
            {
                var path = TargetPath(fileName);
                using (var client = AppEnvironment.Current.TorrarelApi.GetWebClient())
                {
                    await client.DownloadFileTaskAsync(new System.Uri(fileUrl), path);
                }
                // The download itself always runs to the end; the token only decides whether the
                // result is opened.
                if (!token.IsCancellationRequested)
                    Open(path);
            }
            catch (System.Exception)
            {
                if (!token.IsCancellationRequested)
                    await AppEnvironment.Current.DialogService.ShowError(AppResources.UnableToDownload);
            }
        }

        /// <summary>
        /// Fetches a support attachment (an FAQ's or an enquiry's, by its id) and opens it.
        /// </summary>
        public async Task DownloadSupportAttachmentAsync(string guid, string fileName, SupportViewState supportViewState)
        {
            var token = _pending.Token;
            try
            {
                var service = AppEnvironment.Current.StudentSupportMicroservice;
                // A malformed id throws here and reaches the general catch, which shows the
                // download error.
                var id = Guid.Parse(guid);
                var base64 = supportViewState == SupportViewState.FAQS
                    ? await service.GetFaqAttachmentAsync(id)
                    : await service.GetEnquiryAttachmentAsync(id);

                // A null reply counts as a failed download. Invalid Base64 instead throws in
                // FromBase64String and reaches the catch below.
                if (base64 == null)
                {
                    await AppEnvironment.Current.DialogService.ShowError(AppResources.UnableToDownload);
                    return;
                }

                var path = TargetPath(fileName);
                // Cancelling during the write throws OperationCanceledException, which the empty
                // catch swallows, so no error is shown.
                await System.IO.File.WriteAllBytesAsync(path, Convert.FromBase64String(base64), token);
                if (!token.IsCancellationRequested)
                    Open(path);
            }
            catch (OperationCanceledException)
            {
            }
            catch (System.Exception)
            {
                if (!token.IsCancellationRequested)
                    await AppEnvironment.Current.DialogService.ShowError(AppResources.UnableToDownload);
            }
        }

        public void Flush()
        {
            // The order matters: cancelling first marks in-flight work as cancelled, and replacing
            // the source gives later calls a fresh token.
            _pending.Cancel();
            _pending = new CancellationTokenSource();
        }

        private static string TargetPath(string fileName)
        {
            var folder = Android.App.Application.Context.GetExternalFilesDir(Android.OS.Environment.DirectoryDownloads);
            folder.Mkdirs();
            // Only the last part of the path is kept, so "a/b/report.pdf" is saved as
            // "report.pdf". A blank name gets a random GUID.
            var name = string.IsNullOrWhiteSpace(fileName) ? Guid.NewGuid().ToString() : Path.GetFileName(fileName);
            return Path.Combine(folder.AbsolutePath, name);
        }

        private void Open(string path)
        {
            var uri = Android.Net.Uri.FromFile(new Java.IO.File(path));
            var intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(uri, Android.App.Application.Context.ContentResolver.GetType(uri) ?? "*/*");
            intent.SetFlags(ActivityFlags.GrantReadUriPermission);
            // With no request object nothing opens, but the file stays saved.
            _request?.StartActivity(intent);
        }
    }
}
