/*
 * Picasso transformation that redraws an image with rounded corners inside a transparent margin.
 */
using Android.Graphics;
using Java.Lang;
using Microsoft.AppCenter.Crashes;
using Square.Picasso;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public class RoundedTransformation : Java.Lang.Object, ITransformation
    {
        public int Radius;
        public int Margin;

        private string _key;


        public RoundedTransformation(int radius, int margin)
        {
            Radius = radius;
            Margin = margin;
        }

        /// <summary>
        /// Leaves Radius and Margin at 0, which gives square corners and no margin.
        /// </summary>
        public RoundedTransformation()
        {
        }

        // Note that this assumes a square image; notation is taken from old javadoc, which stated it as (Radius, and then Margin)
        public Bitmap Transform(Bitmap source)
        {
            try
            {
                var paint = new Paint { AntiAlias = true };
                paint.SetShader(new BitmapShader(source, Shader.TileMode.Clamp, Shader.TileMode.Clamp));

                var output = Bitmap.CreateBitmap(source.Width, source.Height, Bitmap.Config.Argb8888);
                var canvas = new Canvas(output);
                // Example: a 200x200 source with Margin 10 and Radius 20 draws into
                // (10,10)-(190,190) with corners of radius 20, and the outer band stays
                // transparent.
                canvas.DrawRoundRect(new RectF(Margin, Margin, source.Width - Margin, source.Height - Margin), Radius, Radius, paint);

                // Picasso requires a transformation to recycle the source when it returns a
                // different bitmap.
                if (source != output)
                {
                    source.Recycle();
                    source.Dispose();
                }

                return output;
            }
            catch (OutOfMemoryError oom)
            {
                Crashes.TrackError(oom);
                System.Console.WriteLine(oom.ToString());
                // On out-of-memory the untouched source is returned, so the image shows without
                // rounding.
                return source;
            }
        }

        string ITransformation.Key { get => Key(); }
        /// <summary>
        /// Picasso caches by this key, so each radius and margin pair gets its own cache entry.
        /// </summary>
        public string Key()
        {
            return "rounded(radius=" + Radius + ", margin=" + Margin + ")";
        }
    }
}
