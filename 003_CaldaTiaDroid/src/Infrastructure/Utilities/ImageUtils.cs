/*
 * Loads picked or captured images, shrinks them, corrects their orientation and writes them as
 * JPEG files in app-specific external storage for upload. SaveImageUriToUploadFolder decodes a
 * content URI, passes the bitmap through the Resize and FixRotation extensions and hands it to
 * SaveToUploadFolder, which writes it under Documents/uploads on a worker thread.
 * GetResizedImagePath takes a file path instead, downsamples it with DecodeFile and writes the
 * result under Pictures/uploads. The EXIF helpers turn a JPEG orientation tag into a clockwise
 * rotation in degrees, with 0 when the tag cannot be read.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using ExifLib;
using Java.IO;
using Java.Lang;
using Microsoft.AppCenter.Crashes;
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using Android.Provider;
using CaldaTia.Core.Environment;
using CaldaTia.Droid.Infrastructure.Extensions;
using File = Java.IO.File;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public static class ImageUtils
    {
        /// <summary>
        /// Subfolder name used under both output locations, Documents and Pictures, in the app's
        /// external files directory.
        /// </summary>
        public static readonly string ImageUploadStorageSubfolder = "uploads";

        public static async Task<string> SaveImageUriToUploadFolder(Context context, Android.Net.Uri contentUri, int size, int requestCode)
        {
            Bitmap b;
            // From API 28 ImageDecoder replaces MediaStore.Images.Media.GetBitmap. Requests with
            // the AddFiles code keep the older call on every API level.
            if ((int)Build.VERSION.SdkInt >= 28 && requestCode != (int)ImagePickerHelper.RequestCodes.AddFiles)
            {
                //https://developer.android.com/reference/android/provider/MediaStore.Images.Media.html#getBitmap(android.content.ContentResolver,%20android.net.Uri)
                //Below is the method to replace deprecated GetBitmap from MediaStore.Images.Media
                var source = ImageDecoder.CreateSource(context?.ContentResolver, contentUri);
                b = ImageDecoder.DecodeBitmap(source);
            }
            else
                b = MediaStore.Images.Media.GetBitmap(context?.ContentResolver, contentUri);

            if (b == null && requestCode != (int)ImagePickerHelper.RequestCodes.AddFiles)
                Toast.MakeText(Application.Context, Localization.Resources.AppResources.FailedToUploadImage, ToastLength.Short)?.Show();
            // FixRotation is given the context and the original URI because a decoded Bitmap
            // carries no EXIF data of its own.
            var newBitmap = b.Resize(size).FixRotation(context, contentUri);
            return await newBitmap.SaveToUploadFolder();
        }

        public static async Task<string> SaveToUploadFolder(this Bitmap bIn)
        {
            // File work runs on a thread-pool thread so the calling thread is not blocked.
            return await Task.Run(() =>
            {
                try
                {
                    var androidPath = Application.Context.GetExternalFilesDir(Android.OS.Environment.DirectoryDocuments);
                    var tempFolder = new File(androidPath, ImageUploadStorageSubfolder);

                    tempFolder.Mkdirs();

                    // Each call builds a new GUID name, so the Exists check below only matters on
                    // a GUID collision.
                    var file = new File(tempFolder, $"{System.Guid.NewGuid().ToString()}.jpg");

                    if (file.Exists())
                        return file.AbsolutePath;
                    // With a null bitmap nothing is written, but the path is still returned.
                    if (bIn != null)
                    {
                        using (var os = System.IO.File.Open(file.AbsolutePath, FileMode.Create, FileAccess.Write))
                        {
                            bIn.Compress(Bitmap.CompressFormat.Jpeg, 70, os);
                            os.Flush();
                        }
                    }

                    return file.AbsolutePath;
                }
                catch (System.Exception e)
                {
                    Crashes.TrackError(e);
                    // This code runs off the UI thread, so the toast is posted back to it. Callers
                    // receive null.
                    AppEnvironment.Current.RunOnUiThread(() =>
                    {
                        Toast.MakeText(Application.Context, Localization.Resources.AppResources.UnableToAttachImage, ToastLength.Short).Show();
                    });
                    return null;
                }
            });
        }

        public static async Task<string> GetResizedImagePath(string originalImagePath)
        {
            return await Task.Run(() =>
            {
                try
                {
                    var file = new File(originalImagePath);

                    // Without writable external storage, the original path is returned and no
                    // resizing happens.
                    if (!Utils.ExternalStorageWritable())
                        return originalImagePath;

                    var androidPath = Android.App.Application.Context.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures);
                    var tempFolder = new File(androidPath, ImageUploadStorageSubfolder);
                    tempFolder.Mkdirs();
                    // The copy keeps the original file name, so a later call for any file with
                    // that name returns the earlier copy without decoding again.
                    var tempFile = new File(tempFolder, file.Name);
                    if (tempFile.Exists())
                        return tempFile.AbsolutePath;
                    using (var image = DecodeFile(originalImagePath, 800))
                    {
                        using (var rotatedImage = image.FixRotation(originalImagePath))
                        {
                            if (rotatedImage != null)
                            {
                                using (var os = System.IO.File.Open(tempFile.AbsolutePath, FileMode.Create, FileAccess.Write))
                                {
                                    rotatedImage.Compress(Bitmap.CompressFormat.Jpeg, 70, os);
                                    os.Flush();
                                }
                            }
                            rotatedImage.Recycle();
                        }
                    }

                    return tempFile.AbsolutePath;
                }
                catch (System.Exception e)
                {
                    Crashes.TrackError(e);
                    AppEnvironment.Current.RunOnUiThread(() =>
                    {
                        Toast.MakeText(Android.App.Application.Context, Localization.Resources.AppResources.ErrorResizingImage + e.Message, ToastLength.Short).Show();
                    });
                    // On error the caller falls back to the unresized original.
                    return originalImagePath;
                }
            });
        }

        /// <summary>
        /// Decodes in two passes. The first pass reads only the dimensions, and the second decodes
        /// pixels at a power-of-two sample size. The height target defaults to the width. Example
        /// with a 4000x3000 file and 800: halving gives 2000x1500 (sample 2), then 1000x750 (sample
        /// 4). Halving again would give 500x375, with both sides under 800, so the loop stops and
        /// the image decodes at about 1000x750.
        /// </summary>
        public static Bitmap DecodeFile(string filePath, int requiredWidth, int requiredHeight = -1)
        {
            if (requiredHeight < 0)
            {
                requiredHeight = requiredWidth;
            }
            var bitmapOptions = new BitmapFactory.Options();
            // InJustDecodeBounds fills OutWidth and OutHeight without allocating pixels.
            bitmapOptions.InJustDecodeBounds = true;

            using (var stream = System.IO.File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                BitmapFactory.DecodeStream(stream, null, bitmapOptions);
            }

            var originalWidth = bitmapOptions.OutWidth;
            var originalHeight = bitmapOptions.OutHeight;
            var inSampleSize = 1;

            while (true)
            {
                // The loop stops only when halving would put both sides under their targets, so at
                // least one side stays at or above its target unless the file was already smaller.
                if ((originalWidth / 2) < requiredWidth && (originalHeight / 2) < requiredHeight)
                {
                    break;
                }
                originalWidth /= 2;
                originalHeight /= 2;
                inSampleSize *= 2;
            }

            var loadingOptions = new BitmapFactory.Options();
            loadingOptions.InSampleSize = inSampleSize;

            Bitmap bitmap;
            // The stream is reopened because the first decode has already consumed it.
            using (var stream = System.IO.File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                bitmap = BitmapFactory.DecodeStream(stream, null, loadingOptions);
            }
            return bitmap;
        }

        /// <summary>
        /// Any failure while opening or parsing is reported to App Center and treated as no
        /// rotation.
        /// </summary>
        public static int GetExifRotation(Android.Net.Uri uri)
        {
           
            try
            {
                using (var fileStream = Application.Context.ContentResolver.OpenInputStream(uri))
                {
                    return GetExifRotation(fileStream);
                }
            }
            catch (System.Exception e)
            {
                Crashes.TrackError(e);
                System.Console.WriteLine(e.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Unlike the URI overload, failures here are swallowed silently and give 0.
        /// </summary>
        public static int GetExifOrientationFromFile(string filePath)
        {
            try
            {
                using (var fileStream = new FileStream(new File(filePath).AbsolutePath, FileMode.Open))
                {
                    return GetExifRotation(fileStream);
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Only the three plain rotations are mapped. The normal orientation and all mirrored ones
        /// give 0.
        /// </summary>
        private static int GetExifRotation(Stream stream)
        {
            ExifOrientation rotation = ExifReader.ReadJpeg(stream).Orientation;

            switch (rotation)
            {
                case ExifOrientation.BottomRight:
                    return 180;
                case ExifOrientation.RightTop:
                    return 90;
                case ExifOrientation.LeftBottom:
                    return 270;
                default:
                    return 0;
            }
        }
    }
}
