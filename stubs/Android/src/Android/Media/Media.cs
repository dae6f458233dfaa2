// Stand-in for Android.Media.ThumbnailUtils (Mono.Android): a thumbnail is the same image at the asked size.
using Android.Graphics;

namespace Android.Media
{
    public enum ThumnailExtractOptions { RecycleInput = 2 }

    public static class ThumbnailUtils
    {
        public static Bitmap ExtractThumbnail(Bitmap source, int width, int height, ThumnailExtractOptions options)
        {
            var thumb = Bitmap.CreateScaledBitmap(source, width, height, true);
            if (options == ThumnailExtractOptions.RecycleInput && thumb != source) source.Recycle();
            return thumb;
        }
    }
}
