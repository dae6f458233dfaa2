// Stand-in for Android.Content.Res (Mono.Android): Resources (strings, colours, dimensions and
// drawables from the app's res/values and Resource class, display metrics, configuration) and
// Configuration.
using System;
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

        private static (string Kind, string Name) Find(int id) =>
            ResourceRegistry.Describe(id) ?? throw new NotFoundException($"Resource ID #0x{id:x}");

        /// <summary>A string resource: its value in res/values, else its name.</summary>
        public string GetString(int id)
        {
            var (_, name) = Find(id);
            return ResourceRegistry.GetValue("string", name) ?? name;
        }

        /// <summary>
        /// A colour whose value is missing or unparseable gives black here, while Android throws
        /// NotFoundException.
        /// </summary>
        public Color GetColor(int id) => Color.TryParse(ResourceRegistry.GetValue("color", Find(id).Name), out var c) ? c : Color.Black;

        public Drawable GetDrawable(int id) => Drawable.FromResource(id);

        public int GetIdentifier(string name, string defType, string defPackage) => ResourceRegistry.GetId(defType, name);

        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics) => Configuration = config;
    }

    public class Configuration : Java.Lang.Object
    {
        public Configuration() { }

        public Locale Locale { get; set; } = Locale.Default;
        public LocaleList Locales { get; set; }
        public int LayoutDirection { get; private set; }
        /// <summary>
        /// Always sets 0, which is left-to-right, while Android sets right-to-left for a
        /// right-to-left locale such as Arabic.
        /// </summary>
        public void SetLayoutDirection(Locale locale) => LayoutDirection = 0;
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
