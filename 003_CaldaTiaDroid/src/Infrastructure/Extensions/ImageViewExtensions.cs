using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Square.Picasso;
using CaldaTia.Droid.Infrastructure.AuthImageLoader;
using CaldaTia.Droid.Infrastructure.Utilities;

namespace CaldaTia.Droid.Infrastructure.Extensions
{
    /// <summary>
    /// Image loading into image views (through the app's Picasso, which sends the user's
    /// authorization) and small image-view helpers.
    /// </summary>
    public static class ImageViewExtensions
    {
        /// <summary>
        /// Big enough to round any list image into a circle.
        /// </summary>
        private const int CircleRadius = 1000;

        public static void LoadImageSmall(this ImageView imageView, string url, ImageShape imageShape, int placeholder)
        {
            Load(imageView, url, imageShape, placeholder);
        }

        public static void LoadMediumCircularImage(this ImageView imageView, string url, int placeholder = 0)
        {
            Load(imageView, url, ImageShape.Circular, placeholder);
        }

        public static void LoadMediumCircularImageWithPrimaryBorder(this ImageView imageView, string url, int placeholder = 0)
        {
            Load(imageView, url, ImageShape.CircularWithPrimaryBorder, placeholder);
        }

        public static void LoadSmallProfileImage(this ImageView imageView, string url)
        {
            Load(imageView, url, ImageShape.Circular, Resource.Drawable.user_image_placeholder);
        }

        /// <summary>
        /// The image at the view's full width, keeping its own shape.
        /// </summary>
        public static void LoadFullWidthInheritImage(this ImageView imageView, string url)
        {
            Load(imageView, url, ImageShape.Inherit, 0);
        }

        /// <summary>
        /// Shows the placeholder when there is no url; otherwise loads the url, with the
        /// placeholder while loading and on failure.
        /// </summary>
        private static void Load(ImageView imageView, string url, ImageShape imageShape, int placeholder)
        {
            if (imageView == null)
                return;

            if (string.IsNullOrWhiteSpace(url))
            {
                if (placeholder != 0)
                    imageView.SetImageResource(placeholder);
                else
                    imageView.SetImageDrawable(null);
                return;
            }

            var request = PicassoService.Instance.Picasso.Load(url);
            if (placeholder != 0)
                request = request.Placeholder(placeholder).Error(placeholder);
            if (imageShape != ImageShape.Inherit)
                request = request.Transform(new RoundedTransformation(CircleRadius, 0));
            request.Into(imageView);

            switch (imageShape)
            {
                case ImageShape.CircularWithPrimaryBorder:
                    imageView.Background = new ColorDrawable(ColorExtensions.PrimaryColor);
                    break;
                case ImageShape.CircularWithSecondaryBorder:
                    imageView.Background = new ColorDrawable(SecondaryColor);
                    break;
            }
        }

        /// <summary>
        /// The favourite marker: shown in the primary colour for a favourite, hidden otherwise.
        /// </summary>
        public static void SetFavoriteColoredIcon(this ImageView imageView, bool isFavorite)
        {
            if (imageView == null)
                return;
            imageView.SetImageResource(Resource.Drawable.ic_favourite);
            imageView.TintWithPrimaryIf(isFavorite);
            imageView.Visibility = isFavorite ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Shows the drawable with the given resource name; an unknown name leaves the image as
        /// it is.
        /// </summary>
        public static void SetImageResourceFromName(this ImageView imageView, string drawableName)
        {
            var id = DrawableId(imageView?.Context, drawableName);
            if (id != 0)
                imageView.SetImageResource(id);
        }

        public static void SetImageTintColor(this ImageView imageView, int drawable, Color color)
        {
            if (imageView == null)
                return;
            imageView.SetImageResource(drawable);
            imageView.SetColorFilter(color, PorterDuff.Mode.SrcIn);
        }

        /// <summary>
        /// The drawable with this resource name (a menu item's icon name), or null when there is
        /// none.
        /// </summary>
        public static Drawable GetDrawable(this string drawableName, Context context)
        {
            var id = DrawableId(context, drawableName);
            return id == 0 ? null : ContextCompat.GetDrawable(context, id);
        }

        private static int DrawableId(Context context, string drawableName)
        {
            if (context == null || string.IsNullOrWhiteSpace(drawableName))
                return 0;
            return context.Resources.GetIdentifier(drawableName, "drawable", context.PackageName);
        }

        /// <summary>
        /// The institution's secondary colour (ColorSettings.TorrarelColor2).
        /// </summary>
        private static Color SecondaryColor => CaldaTia.Core.IocCommon.Settings?.ColorSettings?.TorrarelColor2.ToColor() ?? Color.Gray;
    }
}
