using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Microsoft.AppCenter.Crashes;
using System;
using System.Threading;
using System.Threading.Tasks;
using CaldaTia.Droid.Infrastructure.Extensions;
using Console = System.Console;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    /// <summary>
    /// Loads gallery thumbnails into grid ImageViews on a background task, tagging each view with a
    /// placeholder so a reused cell can cancel or discard a stale load.
    /// </summary>
    public class ImageFetcher
    {
        private int _colWidth;

        private readonly RoundedTransformation _roundedTransform;

        public ImageFetcher(RoundedTransformation roundedTransform)
        {
            _roundedTransform = roundedTransform;
        }
        public void Fetch(int id, Android.Widget.ImageView imageView, int colWidth, int orientation)
        {
            // Stored per instance, so a later Fetch call with another width also changes the size
            // used by loads already running.
            _colWidth = colWidth;

            // Clear out any existing cover or downloading images that might be in use by this View.
            if (imageView.Drawable is BitmapDrawable previousBitmap)
            {
                if (previousBitmap.Bitmap != null)
                {
                    // The old bitmap is recycled before the new load starts, so this view must be
                    // its only user; a bitmap shared with another view would then fail to draw
                    // there.
                    previousBitmap.Bitmap.Recycle();
                    previousBitmap.Bitmap.Dispose();
                }

                previousBitmap.Dispose();
            }

            // Reached only when the view still holds a placeholder, that is, a load started here
            // earlier and has not yet shown its result.
            if (imageView.Drawable is DownloadedDrawable previousDownload)
            {
                // If this image (Uri) is already downloaded (and showing) in this ImageView, ignore.
                if (previousDownload.ResourceId == id)
                {
                    return;
                }

                // Cancel any other previous downloads that might be running in this View.
                if (previousDownload.BitmapTask.Status == TaskStatus.Running)
                {
                    // For thumbnail images
                    MediaStore.Images.Thumbnails.CancelThumbnailRequest(imageView.Context.ContentResolver, previousDownload.ResourceId, 12345);
                    // Only a running task is cancelled; one still waiting to start is not
                    // cancelled here and only stops if it sees its token already cancelled.
                    previousDownload.CancellationToken.Cancel();
                }
            }

            // Create a CancellationTokenSource that can be used if this cover gets cleared or recycled before
            // the fetching completes.
            CancellationTokenSource cts = new CancellationTokenSource();
            // The same token goes to StartNew, so a task cancelled before it is scheduled never
            // runs FetchBitmap.
            CancellationToken ct = cts.Token;

            // Spin up a download process.
            Task<Bitmap> bitmapTask = Task.Factory.StartNew(() => FetchBitmap(imageView.Context, id, orientation, ct), ct);

            // Hold on to the new download task within an object that can be held on to until it's done.
            // Also shows a loading process inside the cover image while the image is downloading.
            DownloadedDrawable downloadingHolder = new DownloadedDrawable(bitmapTask, cts, id);

            // Attach this holder to the imageView (the DownloadedDrawable, not the Task) so it's clear that
            // this image is using it and to maybe cancel it later.
            imageView.SetImageDrawable(downloadingHolder);

            // The continuation runs for every outcome, but only a completed task has a result to
            // show or free; cancelled and faulted tasks are ignored.
            bitmapTask.ContinueWith(
                (bitmapResult) =>
                {
                    if (bitmapResult.Status == TaskStatus.RanToCompletion)
                    {
                        // Show the downloaded image on the page.
                        Bitmap result = bitmapResult.Result;
                        // Comparing the id catches reuse: if the cell was handed a different image
                        // meanwhile, its placeholder has another id and this bitmap is recycled
                        // instead of shown.
                        (imageView.Context as Android.App.Activity)?.RunOnUiThread(() =>
                        {
                            if (imageView.Drawable is DownloadedDrawable resultHolder && resultHolder.ResourceId == id)
                            {
                                imageView.SetImageBitmap(result);
                            }
                            else
                            {
                                // This image is no longer associated with this imageView, so get rid of it.
                                if (result != null)
                                {
                                    result.Recycle();
                                    result.Dispose();
                                }
                            }
                        });
                    }
                });
        }

        /// <summary>
        /// A private class that keeps track of the image download until it's done.
        /// </summary>
        private class DownloadedDrawable : ColorDrawable
        {
            /// <summary>
            /// Gets the task that keeps track of the bitmap's download progress.
            /// </summary>
            public Task<Bitmap> BitmapTask { get; }

            /// <summary>
            /// Gets the source for the CancellationToken which can be used to cancel the bitmap loading if it's
            /// not already done.
            /// </summary>
            public CancellationTokenSource CancellationToken { get; }

            /// <summary>
            /// Gets the URI of the image being loaded through this particular Task.
            /// </summary>
            public int ResourceId { get; }

            /// <summary>
            /// Initializes a new instance of the <see cref="DownloadedDrawable"/> class.
            /// </summary>
            /// <param name="bitmapDownloaderTask">The task that will be watched for image download progress.</param>
            /// <param name="tokenSource">The source for the CancellationToken that can be used to cancel the 
            /// download process.</param>
            /// <param name="resourceId">The resource that is being loaded by this particular Task.</param>

            public DownloadedDrawable(Task<Bitmap> bitmapDownloaderTask, CancellationTokenSource tokenSource, int resourceId) : base(Color.LightGray)
            {
                this.BitmapTask = bitmapDownloaderTask;
                this.CancellationToken = tokenSource;
                this.ResourceId = resourceId;
            }
        }

        /**
         * Fetch the thumbnail through MediaStore, resized to our needs
         * @returns rotated and rounded bitmap
         */

        private Bitmap FetchBitmap(Context context, int position, int orientation, CancellationToken ct)
        {
            // If this task has been cancelled before it even started, cancel it.
            ct.ThrowIfCancellationRequested();


            // Widths up to 96 take the smaller MediaStore thumbnail; anything wider takes the
            // larger one, which is then cropped down.
            ThumbnailKind kind = _colWidth <= 96 ? ThumbnailKind.MicroKind : ThumbnailKind.MiniKind;

            Bitmap rotatedBitmap = null;

            try
            {
                Bitmap bitmap = MediaStore.Images.Thumbnails.GetThumbnail(context.ContentResolver, position, 12345, kind, null);

                // A cancel that arrives during the blocking thumbnail call is checked here so the
                // full thumbnail is freed before scaling work is spent on it.
                if (ct.IsCancellationRequested && bitmap != null)
                {
                    bitmap.Recycle();
                    bitmap.Dispose();
                    ct.ThrowIfCancellationRequested();
                }
                Console.WriteLine("Getting image" + position.ToString());

                Bitmap scaledBitmap = null;
                if (bitmap != null)
                {
                    // RecycleInput lets the source bitmap be recycled once cropped to a colWidth ×
                    // colWidth square, e.g. 120 × 120 for a 120 pixel column.
                    scaledBitmap = ThumbnailUtils.ExtractThumbnail(bitmap, _colWidth, _colWidth, ThumnailExtractOptions.RecycleInput);

                    // The source is disposed only if it was really recycled, which happens when a
                    // new bitmap was produced rather than the input returned.
                    if (bitmap.IsRecycled)
                    {
                        bitmap.Dispose();
                    }
                }

                Bitmap rotatedBmp = null;
                if (scaledBitmap != null)
                {
                    rotatedBmp = scaledBitmap.FixRotation(orientation);
                }

                if (rotatedBmp != null)
                {
                    rotatedBitmap = _roundedTransform.Transform(rotatedBmp);
                }
            }
            catch (Java.Lang.OutOfMemoryError e)
            {
                Crashes.TrackError(e);
                Console.WriteLine(e.ToString());
            }

            // A second cancel check covers cancels during scaling, rotation and rounding; after an
            // OutOfMemoryError the result is null and null is returned.
            if (ct.IsCancellationRequested && rotatedBitmap != null)
            {
                rotatedBitmap.Recycle();
                rotatedBitmap.Dispose();
                ct.ThrowIfCancellationRequested();
            }

            return rotatedBitmap;
        }
    }
}
