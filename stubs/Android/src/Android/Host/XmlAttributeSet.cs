// Stand-in for the compiled XML attribute set a view gets when inflated (Android.Util.IAttributeSet):
// here it reads the layout file's element attributes directly.
using System;
using System.Globalization;
using System.Xml.Linq;
using Android.Util;

namespace Android.Host
{
    /// <summary>
    /// PositionDescription reads IXmlLineInfo.LineNumber, which is 0 unless the XML was loaded with
    /// line info.
    /// </summary>
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        public const string AndroidNs = "http://schemas.android.com/apk/res/android";
        public const string AppNs = "http://schemas.android.com/apk/res-auto";

        private readonly List<XAttribute> _attrs;

        public XmlAttributeSet(XElement element)
        {
            Element = element;
            _attrs = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
        }

        public XElement Element { get; }

        public string Android(string name) => (string)Element.Attribute(XName.Get(name, AndroidNs));
        public string App(string name) => (string)Element.Attribute(XName.Get(name, AppNs)) ?? (string)Element.Attribute(name);

        /// <summary>An attribute by local name in any namespace.</summary>
        public string Get(string name) => (string)_attrs.FirstOrDefault(a => a.Name.LocalName == name);

        public int Dimension(string name, int defaultValue) => ParseDimension(Android(name), defaultValue);

        public int? LayoutSize(string name)
        {
            var v = Android(name);
            if (v == null) return null;
            return v switch { "match_parent" or "fill_parent" => -1, "wrap_content" => -2, _ => ParseDimension(v, -2) };
        }

        public static int ParseDimension(string value, int defaultValue)
        {
            value = ResourceRegistry.ResolveValue(value);
            if (string.IsNullOrEmpty(value)) return defaultValue;
            var unit = new string(value.SkipWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            var number = value.Substring(0, value.Length - unit.Length);
            if (!float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) return defaultValue;
            float density = global::Android.Util.DisplayMetrics.DefaultDensity;
            // Only dp, dip and sp are scaled, by the fixed density 2 and rounded, so 10dp gives
            // 20, and sp ignores font scale. Every other unit, pt, in and mm included, keeps its
            // bare number truncated, whereas Android converts those units to pixels.
            return unit switch { "dp" or "dip" or "sp" => (int)(f * density + 0.5f), _ => (int)f };
        }

        public string PositionDescription => $"line {((System.Xml.IXmlLineInfo)Element).LineNumber}";

        public string GetAttributeValue(string namespaceURI, string name) =>
            namespaceURI == null ? Get(name) : (string)Element.Attribute(XName.Get(name, namespaceURI));

        public int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue) =>
            int.TryParse(ResourceRegistry.ResolveValue(GetAttributeValue(namespaceURI, attribute)), NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;
    }
}
