using Android.Graphics;
using Android.Widget;
using CaldaTia.Core;
using CaldaTia.Core.Common;

namespace CaldaTia.Droid.Infrastructure.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Parses "#RRGGBB" or "#AARRGGBB".
        /// </summary>
        public static Color GetColorFromColorCode(string colorCode)
        {
            return Color.ParseColor(colorCode);
        }

        /// <summary>
        /// A settings colour as an Android colour; an alpha of 0 means the colour was given
        /// without one, so it is opaque.
        /// </summary>
        public static Color ToColor(this TorrarelColor color)
        {
            if (color == null)
                return Color.Black;
            return new Color(color.R, color.G, color.B, color.A == 0 ? 255 : color.A);
        }

        /// <summary>
        /// The institution's primary colour (ColorSettings.TorrarelColor1).
        /// </summary>
        public static Color PrimaryColor => IocCommon.Settings?.ColorSettings?.TorrarelColor1.ToColor() ?? Color.Black;

        /// <summary>
        /// Tints the image with the primary colour when the condition holds, and removes any tint
        /// otherwise.
        /// </summary>
        public static void TintWithPrimaryIf(this ImageView imageView, bool condition)
        {
            if (imageView == null)
                return;
            if (condition)
                imageView.SetColorFilter(PrimaryColor, PorterDuff.Mode.SrcIn);
            else
                imageView.ClearColorFilter();
        }
    }
}
