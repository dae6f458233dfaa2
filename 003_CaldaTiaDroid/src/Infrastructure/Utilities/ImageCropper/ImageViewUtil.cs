/*
 * Computes where a bitmap lands when drawn center-inside a view. The bitmap is scaled down,
 * keeping its aspect ratio, only when it exceeds the view, and is then centred. Both public
 * overloads pass plain sizes to one helper, which returns the bitmap's rectangle in view
 * coordinates.
 */
using System;
using Android.Graphics;
using Android.Views;

namespace CaldaTia.Droid.Infrastructure.Utilities.ImageCropper
{
    public class ImageViewUtil
    {
        public static Rect GetBitmapRectCenterInside(Bitmap bitmap, View view)
        {
            int bitmapWidth = bitmap.Width;
            int bitmapHeight = bitmap.Height;
            int viewWidth = view.Width;
            int viewHeight = view.Height;

            return GetBitmapRectCenterInsideHelper(bitmapWidth, bitmapHeight, viewWidth, viewHeight);
        }

        public static Rect GetBitmapRectCenterInside(int bitmapWidth, int bitmapHeight, int viewWidth, int viewHeight)
        {
            return GetBitmapRectCenterInsideHelper(bitmapWidth, bitmapHeight, viewWidth, viewHeight);
        }

        private static Rect GetBitmapRectCenterInsideHelper(int bitmapWidth, int bitmapHeight, int viewWidth, int viewHeight)
        {
            // Scale factors start at infinity so an axis that already fits never wins the
            // smaller-scale comparison below.
            double scale;
            var scaleWidth = double.PositiveInfinity;
            var scaleHeight = double.PositiveInfinity;

            var resizeWidth = false;
            var resizeHeight = false;

            if (viewWidth < bitmapWidth)
            {
                resizeWidth = true;
                scaleWidth = (double)viewWidth / bitmapWidth;
            }

            if (viewHeight < bitmapHeight)
            {
                resizeHeight = true;
                scaleHeight = (double)viewHeight / bitmapHeight;
            }

            var fittedHeight = 0.0;
            var fittedWidth = 0.0;

            // The tighter axis (smaller scale) is fitted to the view edge and the other follows
            // the aspect ratio. Example: a 2000x1000 bitmap in a 1000x1000 view gives scaleWidth
            // 0.5, so the fitted size is 1000x500.
            if (resizeWidth || resizeHeight)
            {
                if (scaleWidth <= scaleHeight)
                {
                    fittedWidth = viewWidth;
                    fittedHeight = (bitmapHeight * fittedWidth) / bitmapWidth;
                }
                else
                {
                    fittedHeight = viewHeight;
                    fittedWidth = (bitmapWidth * fittedHeight) / bitmapHeight;
                }
            }
            else
            {
                // A bitmap no larger than the view keeps its size; it is never scaled up.
                fittedHeight = bitmapHeight;
                fittedWidth = bitmapWidth;
            }

            double left;
            double top;

            // The fitted axis gets offset 0 and the other is centred. The 2000x1000 example yields
            // left 0 and top 250, so the rectangle is (0, 250, 1000, 750).
            if (fittedWidth == viewWidth)
            {
                left = 0;
                top = Math.Round((viewHeight - fittedHeight) / 2);
            }
            else if (fittedHeight == viewHeight)
            {
                left = Math.Round((viewWidth - fittedWidth) / 2);
                top = 0;
            }
            else
            {
                left = Math.Round((viewWidth - fittedWidth) / 2);
                top = Math.Round((viewHeight - fittedHeight) / 2);
            }

            // Fractional fitted sizes are rounded up so the rectangle covers the whole drawn
            // bitmap.
            var scaleFittedWidth = (int)Math.Ceiling(fittedWidth);
            var scaleFittedHeight = (int)Math.Ceiling(fittedHeight);

            return new Rect((int)left, (int)top, (int)left + scaleFittedWidth, (int)top + scaleFittedHeight);
        }
    }
}
