// Stand-in for Android.Graphics.Drawables (Mono.Android): a drawable names what it shows (a drawable
// resource, a colour, a bitmap) and keeps its colour filter/tint; nothing is drawn.
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Drawable() { }

        /// <summary>Host: the drawable resource id this was made from (0 if none).</summary>
        public int ResourceId { get; private set; }

        internal static Drawable FromResource(int id) => id == 0 ? null : new Drawable { ResourceId = id };

        public ColorFilter ColorFilter { get; private set; }
        public Color? Tint { get; private set; }
        public int Alpha { get; set; } = 255;
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        public Rect Bounds { get; set; } = new Rect();

        public void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;
        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);
        public void ClearColorFilter() => ColorFilter = null;
        public void SetTint(int tintColor) => Tint = new Color(tintColor);
        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);
        public virtual Drawable Mutate() => this;
        public virtual void Draw(Canvas canvas) { }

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
        public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
        public override string Describe() => Bitmap?.Source ?? "bitmap";
    }

    public class GradientDrawable : Drawable
    {
        public Color FillColor { get; private set; }
        public void SetColor(Color color) => FillColor = color;
        public void SetColor(int argb) => FillColor = new Color(argb);
        public void SetStroke(int width, Color color) { }
        public void SetCornerRadius(float radius) { }
        public override string Describe() => "shape " + FillColor;
    }
}
