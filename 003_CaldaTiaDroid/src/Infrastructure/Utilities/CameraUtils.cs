using System;
using Android.App;
using Android.Content;
using Android.Provider;
using AndroidX.Core.Content;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    /// <summary>
    /// Taking a photo with the camera app: the photo is written to a new file in the app's
    /// pictures folder, which ProcessCameraPhotoResult hands back when the camera returns.
    /// </summary>
    public static class CameraUtils
    {
        private static Java.IO.File _photoFile;

        /// <summary>
        /// Opens the camera app for a photo named prefix + time stamp; does nothing without an
        /// activity or without camera permission (the permission request is shown then).
        /// </summary>
        public static void TakePhoto(Activity activity, int requestCode, string prefix)
        {
            if (activity == null || !PermissionUtils.CameraPermissionEnabled(activity))
                return;

            var folder = activity.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures);
            folder.Mkdirs();
            _photoFile = new Java.IO.File(folder, $"{prefix}{DateTime.Now:yyyyMMdd_HHmmss}.jpg");

            var photoUri = FileProvider.GetUriForFile(activity, activity.ApplicationContext.PackageName + ".fileprovider", _photoFile);
            var intent = new Intent(MediaStore.ActionImageCapture);
            intent.PutExtra(MediaStore.ExtraOutput, photoUri);
            activity.StartActivityForResult(intent, requestCode);
        }

        /// <summary>
        /// The file the last photo was taken into.
        /// </summary>
        public static Java.IO.File ProcessCameraPhotoResult(Activity activity)
        {
            return _photoFile;
        }
    }
}
