using System;
using Android.Content;
using Android.Graphics;
using CaldaTia.Droid.Infrastructure.Utilities;

namespace CaldaTia.Droid.Infrastructure.Extensions
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// Scales the bitmap down (never up) so its longer side is at most maxSize, keeping its
        /// proportions. A null bitmap stays null.
        /// </summary>
        public static Bitmap Resize(this Bitmap bitmap, int maxSize)
        {
            if (bitmap == null || maxSize <= 0)
                return bitmap;

            var longer = Math.Max(bitmap.Width, bitmap.Height);
            if (longer <= maxSize)
                return bitmap;

            var scale = (float)maxSize / longer;
            var width = Math.Max(1, (int)(bitmap.Width * scale));
            var height = Math.Max(1, (int)(bitmap.Height * scale));
            return Bitmap.CreateScaledBitmap(bitmap, width, height, true);
        }

        /// <summary>
        /// Rotates the bitmap by the given degrees (0 returns it unchanged).
        /// </summary>
        public static Bitmap FixRotation(this Bitmap bitmap, int rotationDegrees)
        {
            if (bitmap == null || rotationDegrees == 0)
                return bitmap;

            var matrix = new Matrix();
            matrix.PostRotate(rotationDegrees);
            return Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
        }

        /// <summary>
        /// Turns a photo the right way up from the EXIF orientation of the file it was read from.
        /// </summary>
        public static Bitmap FixRotation(this Bitmap bitmap, string filePath)
        {
            return bitmap.FixRotation(ImageUtils.GetExifOrientationFromFile(filePath));
        }

        /// <summary>
        /// Turns a photo the right way up from the EXIF orientation of the content it was read
        /// from.
        /// </summary>
        public static Bitmap FixRotation(this Bitmap bitmap, Context context, Android.Net.Uri uri)
        {
            return bitmap.FixRotation(ImageUtils.GetExifRotation(uri));
        }
    }
}
