// Stand-in for Android.Graphics (Mono.Android): Color, Bitmap (an image's size and encoded bytes, kept
// as they are: nothing is decoded or re-encoded), BitmapFactory, Canvas/Paint/Shader (drawing does
// nothing), Rect, Matrix, PorterDuff filters, Typeface, ImageDecoder.
using System;
using System.Globalization;
using System.IO;
using Android.Content;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        private readonly int _argb;

        public Color(int argb) { _argb = argb; }
        public Color(int r, int g, int b, int a) { _argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }

        /// <summary>#RRGGBB or #AARRGGBB (and the colour names Android knows); throws on anything else, as Android does.</summary>
        public static Color ParseColor(string colorString) =>
            TryParse(colorString, out var c) ? c : throw new ArgumentException("Unknown color: " + colorString);

        internal static bool TryParse(string s, out Color color)
        {
            color = default;
            if (string.IsNullOrWhiteSpace(s)) return false;
            s = s.Trim();
            if (s[0] == '#')
            {
                var hex = s.Substring(1);
                // Short forms are widened by doubling each digit, so #F0A becomes #FF00AA and
                // #8F0A becomes #88FF00AA. Android's parseColor rejects #RGB and #ARGB and throws.
                if (hex.Length == 3) hex = string.Concat(hex.Select(ch => new string(ch, 2)));
                if (hex.Length == 4) hex = string.Concat(hex.Select(ch => new string(ch, 2)));
                if (!uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v)) return false;
                if (hex.Length == 6) { color = new Color(unchecked((int)(0xFF000000 | v))); return true; }
                if (hex.Length == 8) { color = new Color(unchecked((int)v)); return true; }
                return false;
            }
            // Only these names resolve here. Android also knows others, such as cyan, magenta and
            // yellow.
            switch (s.ToLowerInvariant())
            {
                case "black": color = Black; return true;
                case "white": color = White; return true;
                case "red": color = Red; return true;
                case "green": color = Green; return true;
                case "blue": color = Blue; return true;
                case "gray": case "grey": color = Gray; return true;
                case "transparent": color = Transparent; return true;
            }
            return false;
        }

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Transparent => new Color(0);
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Gray => new Color(unchecked((int)0xFF888888));
        public static Color DarkGray => new Color(unchecked((int)0xFF444444));
        public static Color LightGray => new Color(unchecked((int)0xFFCCCCCC));

        public bool Equals(Color other) => _argb == other._argb;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => _argb;
        public override string ToString() => "#" + _argb.ToString("X8", CultureInfo.InvariantCulture);
    }

    /// <summary>An image: its size, and the encoded bytes it was read from (written back unchanged by Compress).</summary>
    public class Bitmap : Java.Lang.Object
    {
        public enum CompressFormat { Jpeg = 0 }
        public enum Config { Argb8888 = 5 }

        internal Bitmap(int width, int height, byte[] encoded, string source)
        {
            Width = width; Height = height; Encoded = encoded; Source = source;
        }

        public int Width { get; }
        public int Height { get; }
        public bool IsRecycled { get; private set; }

        /// <summary>Host: where the image came from (a file path, URL, or how it was made).</summary>
        public string Source { get; }
        internal byte[] Encoded { get; }

        public void Recycle() => IsRecycled = true;

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (IsRecycled) throw new Java.Lang.RuntimeException("Can't compress a recycled bitmap");
            // Format and quality are ignored and the bytes the bitmap was read from are copied out
            // unchanged, while Android encodes the pixels in the requested format. A bitmap from
            // CreateBitmap(width, height, config) has no bytes, so nothing is written but true is
            // still returned.
            var bytes = Encoded ?? new byte[0];
            stream.Write(bytes, 0, bytes.Length);
            return true;
        }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, null, $"new {width}x{height}");
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            // Only right-angle turns change the size: 270 % 180 = 90, so a 640x480 request becomes
            // 480x640. Any other angle keeps width by height, while Android returns the rotated
            // bounding box. The x/y crop and the pixels are not applied.
            bool swap = m != null && Math.Abs(m.Rotation % 180) == 90;
            return new Bitmap(swap ? height : width, swap ? width : height, source.Encoded, source.Source);
        }
        /// <summary>
        /// The source's encoded bytes are kept, so Compress later writes the original full-size
        /// image. Android scales the pixels.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight, src.Encoded, src.Source);

        public override string ToString() => $"Bitmap {Width}x{Height} ({Source})";
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
            public string OutMimeType { get; set; }
        }

        public static Bitmap DecodeStream(Stream stream) => DecodeStream(stream, null, null);

        public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            return Decode(ms.ToArray(), (stream as FileStream)?.Name ?? "stream", opts);
        }

        internal static Bitmap Decode(byte[] data, string source, Options opts)
        {
            var (w, h, mime) = ImageHeader.Read(data);
            if (opts != null)
            {
                opts.OutWidth = w; opts.OutHeight = h; opts.OutMimeType = mime;
                if (opts.InJustDecodeBounds) return null;
                // Divides by the exact value, so InSampleSize 3 turns 4000x3000 into 1333x1000.
                // Android rounds the value down to a power of two, which uses 2 and gives
                // 2000x1500.
                if (opts.InSampleSize > 1) { w /= opts.InSampleSize; h /= opts.InSampleSize; }
            }
            return mime == null ? null : new Bitmap(w, h, data, source);
        }
    }

    /// <summary>Reads the pixel size from PNG, JPEG, GIF, BMP and WebP headers.</summary>
    internal static class ImageHeader
    {
        public static (int Width, int Height, string Mime) Read(byte[] d)
        {
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
                return (BE(d, 16), BE(d, 20), "image/png");
            if (d.Length >= 10 && d[0] == 'G' && d[1] == 'I' && d[2] == 'F')
                return (d[6] | d[7] << 8, d[8] | d[9] << 8, "image/gif");
            if (d.Length >= 26 && d[0] == 'B' && d[1] == 'M')
                return (BitConverter.ToInt32(d, 18), Math.Abs(BitConverter.ToInt32(d, 22)), "image/bmp");
            if (d.Length >= 30 && d[0] == 'R' && d[1] == 'I' && d[2] == 'F' && d[3] == 'F' && d[8] == 'W' && d[9] == 'E' && d[10] == 'B' && d[11] == 'P')
                return d[15] == 'X' ? (1 + (d[24] | d[25] << 8 | d[26] << 16), 1 + (d[27] | d[28] << 8 | d[29] << 16), "image/webp")
                                    : ((d[26] | d[27] << 8) & 0x3fff, (d[28] | d[29] << 8) & 0x3fff, "image/webp");
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    var marker = d[i + 1];
                    if (marker is >= 0xC0 and <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                        return ((d[i + 7] << 8) | d[i + 8], (d[i + 5] << 8) | d[i + 6], "image/jpeg");
                    if (marker is 0xD8 or 0x01 or (>= 0xD0 and <= 0xD7)) { i += 2; continue; }
                    i += 2 + ((d[i + 2] << 8) | d[i + 3]);
                }
                return (0, 0, "image/jpeg");
            }
            return (0, 0, null);
        }

        private static int BE(byte[] d, int i) => d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];
    }

    public class Rect : Java.Lang.Object
    {
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Left, Top, Right, Bottom;
    }

    public class RectF : Java.Lang.Object
    {
        public RectF() { }
        public RectF(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public float Left, Top, Right, Bottom;
    }

    public class Matrix : Java.Lang.Object
    {
        internal float Rotation { get; private set; }
        public bool PostRotate(float degrees) { Rotation += degrees; return true; }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode { SrcIn, SrcAtop, Overlay }
    }

    public class ColorFilter : Java.Lang.Object { }

    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { Color = color; Mode = mode; }
        public Color Color { get; }
        public PorterDuff.Mode Mode { get; }
    }

    public class Shader : Java.Lang.Object
    {
        public enum TileMode { Clamp = 0 }
    }

    public class BitmapShader : Shader
    {
        public BitmapShader(Bitmap bitmap, TileMode tileX, TileMode tileY) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
    }

    public class Paint : Java.Lang.Object
    {
        public Paint() { }
        public bool AntiAlias { get; set; }
        public Color Color { get; set; }
        public Typeface Typeface { get; private set; }
        public Shader Shader { get; private set; }
        public Shader SetShader(Shader shader) { Shader = shader; return shader; }
        public Typeface SetTypeface(Typeface typeface) { Typeface = typeface; return typeface; }
    }

    public class Canvas : Java.Lang.Object
    {
        public Canvas() { }
        public Canvas(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
    }

    public enum TypefaceStyle { Normal = 0 }

    public class Typeface : Java.Lang.Object
    {
        private Typeface(string family, TypefaceStyle style) { Family = family; Style = style; }
        public string Family { get; }
        public TypefaceStyle Style { get; }
        public static Typeface Default { get; } = new Typeface("sans-serif", TypefaceStyle.Normal);
        internal static Typeface FromResource(int id) => new Typeface("@font/" + Android.Host.ResourceRegistry.GetName(id), TypefaceStyle.Normal);
        public override string ToString() => Family;
    }

    public static class ImageDecoder
    {
        public class Source : Java.Lang.Object
        {
            internal Source(ContentResolver cr, Android.Net.Uri uri) { Resolver = cr; Uri = uri; }
            internal ContentResolver Resolver { get; }
            internal Android.Net.Uri Uri { get; }
        }

        public static Source CreateSource(ContentResolver cr, Android.Net.Uri uri) => new Source(cr, uri);

        public static Bitmap DecodeBitmap(Source src)
        {
            using var s = src.Resolver.OpenInputStream(src.Uri);
            return BitmapFactory.DecodeStream(s) ?? throw new IOException("Failed to decode image " + src.Uri);
        }
    }
}
