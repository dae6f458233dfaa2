// Stand-in for Android.Content.Res (Mono.Android): Resources (strings, colours, dimensions and
// drawables from the app's res/values and Resource class, display metrics, configuration),
// Configuration, AssetManager (files in ResourceRegistry.AssetsDirectory) and TypedArray.
using System;
using System.Globalization;
using System.IO;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.OS;
using Android.Util;
using Java.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources(new Configuration());

        internal Resources(Configuration configuration)
        {
            Configuration = configuration;
        }

        public static Resources System => Instance;

        public Configuration Configuration { get; private set; }
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException() { }
            public NotFoundException(string message) : base(message) { }
        }

        public class Theme : Java.Lang.Object { }

        private static (string Kind, string Name) Find(int id) =>
            ResourceRegistry.Describe(id) ?? throw new NotFoundException($"Resource ID #0x{id:x}");

        /// <summary>A string resource: its value in res/values, else its name.</summary>
        public string GetString(int id)
        {
            var (_, name) = Find(id);
            return ResourceRegistry.GetValue("string", name) ?? name;
        }

        public string GetString(int id, params Java.Lang.Object[] formatArgs) =>
            string.Format(CultureInfo.CurrentCulture, JavaFormatToNet(GetString(id)), formatArgs.Select(a => (object)a?.ToString()).ToArray());

        private static string JavaFormatToNet(string f)
        {
            int n = 0;
            return global::System.Text.RegularExpressions.Regex.Replace(f, @"%(?:(\d+)\$)?[sd]", m => "{" + (m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : n++) + "}");
        }

        public Java.Lang.ICharSequence GetText(int id) => new Android.Text.SpannableString(GetString(id));

        public Color GetColor(int id) => Color.TryParse(ResourceRegistry.GetValue("color", Find(id).Name), out var c) ? c : Color.Black;
        public Color GetColor(int id, Theme theme) => GetColor(id);

        public float GetDimension(int id) => XmlAttributeSet.ParseDimension(ResourceRegistry.GetValue("dimen", Find(id).Name), 0);
        public int GetDimensionPixelSize(int id) => (int)GetDimension(id);
        public int GetDimensionPixelOffset(int id) => (int)GetDimension(id);
        public int GetInteger(int id) => int.TryParse(ResourceRegistry.GetValue("integer", Find(id).Name), out var i) ? i : 0;
        public bool GetBoolean(int id) => ResourceRegistry.GetValue("bool", Find(id).Name) == "true";

        public Drawable GetDrawable(int id) => Drawable.FromResource(id);
        public Drawable GetDrawable(int id, Theme theme) => Drawable.FromResource(id);

        public int GetIdentifier(string name, string defType, string defPackage) => ResourceRegistry.GetId(defType, name);
        public string GetResourceEntryName(int resid) => Find(resid).Name;
        public string GetResourceName(int resid) { var (k, n) = Find(resid); return $"{ActivityHost.PackageName}:{k}/{n}"; }
        public string GetResourceTypeName(int resid) => Find(resid).Kind;

        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics) => Configuration = config;
    }

    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

    public class Configuration : Java.Lang.Object
    {
        public Configuration() { }
        public Configuration(Configuration o) { Locale = o.Locale; Locales = o.Locales; Orientation = o.Orientation; FontScale = o.FontScale; }

        public Locale Locale { get; set; } = Locale.Default;
        public LocaleList Locales { get; set; }
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public float FontScale { get; set; } = 1f;
        public int LayoutDirection { get; private set; }
        public void SetLayoutDirection(Locale locale) => LayoutDirection = 0;
        public void SetLocale(Locale locale) => Locale = locale;
    }

    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        private static string Root => ResourceRegistry.AssetsDirectory ?? throw new InvalidOperationException("ResourceRegistry.AssetsDirectory is not set");

        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Root, fileName));
        public string[] List(string path) => Directory.Exists(Path.Combine(Root, path)) ? Directory.GetFileSystemEntries(Path.Combine(Root, path)).Select(Path.GetFileName).ToArray() : new string[0];
    }

    /// <summary>Values of a styleable's attributes read from the XML attribute set (by the attributes' names).</summary>
    public class TypedArray : Java.Lang.Object
    {
        private readonly XmlAttributeSet _set;
        private readonly int[] _attrs;

        internal TypedArray(IAttributeSet set, int[] attrs) { _set = set as XmlAttributeSet; _attrs = attrs ?? new int[0]; }

        private string Raw(int index)
        {
            if (_set == null || index < 0 || index >= _attrs.Length) return null;
            var name = ResourceRegistry.GetName(_attrs[index]);
            if (name == null) return null;
            if (name.StartsWith("android_", StringComparison.Ordinal)) return _set.Android(name.Substring(8));
            return _set.App(name) ?? _set.Get(name);
        }

        public int Length() => _attrs.Length;
        public bool HasValue(int index) => Raw(index) != null;
        public string GetString(int index) => ResourceRegistry.ResolveValue(Raw(index));
        public Java.Lang.ICharSequence GetText(int index) => GetString(index) is { } s ? new Android.Text.SpannableString(s) : null;
        public bool GetBoolean(int index, bool defValue) => bool.TryParse(GetString(index), out var b) ? b : defValue;
        public int GetInt(int index, int defValue) => int.TryParse(GetString(index), out var i) ? i : defValue;
        public int GetInteger(int index, int defValue) => GetInt(index, defValue);
        public float GetFloat(int index, float defValue) => float.TryParse(GetString(index), NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defValue;
        public Color GetColor(int index, int defValue) => Color.TryParse(GetString(index), out var c) ? c : new Color(defValue);
        public float GetDimension(int index, float defValue) => Raw(index) is { } r ? XmlAttributeSet.ParseDimension(r, (int)defValue) : defValue;
        public int GetDimensionPixelSize(int index, int defValue) => Raw(index) is { } r ? XmlAttributeSet.ParseDimension(r, defValue) : defValue;
        public int GetResourceId(int index, int defValue) { var id = ResourceRegistry.ResolveReference(Raw(index)); return id != 0 ? id : defValue; }
        public Drawable GetDrawable(int index) { var id = GetResourceId(index, 0); return id != 0 ? Drawable.FromResource(id) : null; }
        public void Recycle() { }
    }
}

namespace Android.Content.Res
{
    public class ColorStateList : Java.Lang.Object
    {
        private ColorStateList(Android.Graphics.Color color) { DefaultColor = color; }
        public Android.Graphics.Color DefaultColor { get; }
        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(color);
    }
}
