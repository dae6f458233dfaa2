// Stand-in for Android.Graphics.Drawables (Mono.Android): a drawable names what it shows (a drawable
// resource, a colour, a bitmap) and keeps its colour filter/tint; nothing is drawn.

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Drawable() { }

        /// <summary>Host: the drawable resource id this was made from (0 if none).</summary>
        public int ResourceId { get; private set; }

        internal static Drawable FromResource(int id) => id == 0 ? null : new Drawable { ResourceId = id };

        public ColorFilter ColorFilter { get; private set; }

        public void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;

        /// <summary>Host: what the drawable shows, e.g. "@drawable/checkmark".</summary>
        public virtual string Describe() => ResourceId != 0 ? "@drawable/" + (Android.Host.ResourceRegistry.GetName(ResourceId) ?? ResourceId.ToString()) : GetType().Name;

        public override string ToString() => Describe();
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
        public override string Describe() => Color.ToString();
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public override string Describe() => Bitmap?.Source ?? "bitmap";
    }
}
