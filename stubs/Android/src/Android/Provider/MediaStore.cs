// Stand-in for Android.Provider.MediaStore (Mono.Android): the gallery is a folder (Pictures under
// ActivityHost.DataDirectory's external storage); images saved there are files, thumbnails are not made.
using System;
using System.IO;
using Android.Content;
using Android.Graphics;

namespace Android.Provider
{
    public enum ThumbnailKind { MiniKind = 1, MicroKind = 3 }

    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public static class Images
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/images/media");

                private static string Gallery()
                {
                    var dir = System.IO.Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath);
                    Directory.CreateDirectory(dir);
                    return dir;
                }

                public static Bitmap GetBitmap(ContentResolver cr, Android.Net.Uri url)
                {
                    using var s = cr.OpenInputStream(url);
                    return BitmapFactory.DecodeStream(s);
                }

                /// <summary>Saves the bitmap into the gallery folder; returns its file:// URI string.</summary>
                public static string InsertImage(ContentResolver cr, Bitmap source, string title, string description)
                {
                    var path = System.IO.Path.Combine(Gallery(), (title ?? Guid.NewGuid().ToString()) + ".jpg");
                    using (var f = File.Create(path)) source.Compress(Bitmap.CompressFormat.Jpeg, 100, f);
                    return "file://" + path;
                }
            }

            public static class Thumbnails
            {
                /// <summary>
                /// This always returns null and makes nothing, whereas Android returns a thumbnail
                /// bitmap.
                /// </summary>
                public static Bitmap GetThumbnail(ContentResolver cr, long origId, int kind, ThumbnailKind thumbKind, BitmapFactory.Options options) => null;
                public static void CancelThumbnailRequest(ContentResolver cr, long origId, long groupId) { }
            }
        }
    }
}
