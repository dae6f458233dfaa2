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

        public Color GetColor(int id) => Color.TryParse(ResourceRegistry.GetValue("color", Find(id).Name), out var c) ? c : Color.Black;

        public float GetDimension(int id) => XmlAttributeSet.ParseDimension(ResourceRegistry.GetValue("dimen", Find(id).Name), 0);

        public Drawable GetDrawable(int id) => Drawable.FromResource(id);

        public int GetIdentifier(string name, string defType, string defPackage) => ResourceRegistry.GetId(defType, name);

        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics) => Configuration = config;
    }

    public enum Orientation { Portrait = 1 }

    public class Configuration : Java.Lang.Object
    {
        public Configuration() { }

        public Locale Locale { get; set; } = Locale.Default;
        public LocaleList Locales { get; set; }
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public float FontScale { get; set; } = 1f;
        public int LayoutDirection { get; private set; }
        public void SetLayoutDirection(Locale locale) => LayoutDirection = 0;
    }

    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        private static string Root => ResourceRegistry.AssetsDirectory ?? throw new InvalidOperationException("ResourceRegistry.AssetsDirectory is not set");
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

        public string GetString(int index) => ResourceRegistry.ResolveValue(Raw(index));
        public int GetInt(int index, int defValue) => int.TryParse(GetString(index), out var i) ? i : defValue;
        public int GetResourceId(int index, int defValue) { var id = ResourceRegistry.ResolveReference(Raw(index)); return id != 0 ? id : defValue; }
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
