/*
 * Picasso target that saves each loaded bitmap as a JPEG in the app's external files directory and
 * also inserts it into the device's image MediaStore. The prepare and failure callbacks do
 * nothing.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Provider;
using Android.Widget;
using Java.Lang;
using Microsoft.AppCenter.Crashes;
using Square.Picasso;
using System.IO;
using Console = System.Console;
using CaldaTia.Localization.Resources;
using App = Android.App;
using CaldaTia.Core.Environment;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public class TargetPicasso : Java.Lang.Object, ITarget
    {
        /// <summary>
        /// Static, so every instance uses the context from the most recently constructed one.
        /// </summary>
        private static Context _ctx;
        private static IDialogService DialogService { get { return AppEnvironment.Current.DialogService; } }

        public TargetPicasso(Context ctx)
        {
            _ctx = ctx;
        }

        public void OnBitmapLoaded(Bitmap bitmap, Picasso.LoadedFrom loadedFrom)
        {
            // A new GUID name per image keeps saves apart. CreateNew throws if the file already
            // exists.
            var file = Path.Combine(_ctx.GetExternalFilesDir(null).AbsolutePath, System.Guid.NewGuid().ToString() + ".jpg");
            SaveImage(bitmap, file);
        }

        public void OnPrepareLoad(Drawable placeHolderDrawable)
        {
        }

        public void OnBitmapFailed(Java.Lang.Exception e, Drawable errorDrawable)
        {
        }

        /// <summary>
        /// This is async void, so exceptions cannot reach the caller. All of them are caught here
        /// and shown as a toast.
        /// </summary>
        private async void SaveImage(Bitmap bitmap, string filename)
        {
            FileStream outStream = null;
            try
            {
#pragma warning disable CA1416
                using (outStream = new FileStream(filename, FileMode.CreateNew))
                {
                    bitmap.Compress(Bitmap.CompressFormat.Jpeg, 80, outStream);
                    await DialogService.ShowError(AppResources.Downloading);
                    // InsertImage stores its own copy built from the bitmap, separate from the
                    // file written above.
                    MediaStore.Images.Media.InsertImage(_ctx.ContentResolver, bitmap, null, null);
                }
#pragma warning restore CA1416
            }
            catch (System.Exception exe)
            {
                Crashes.TrackError(exe);
                Toast.MakeText(App.Application.Context, AppResources.UnableToDownload, ToastLength.Short).Show();
            }
        }
    }
}
