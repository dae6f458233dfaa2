// Stand-in for Android.Net.Uri (Mono.Android): a parsed URI string (content://, file://, http(s)://, or a path).
using System;

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string _s;

        protected Uri(string s) { _s = s ?? ""; }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);

        private System.Uri Sys => System.Uri.TryCreate(_s, UriKind.Absolute, out var u) ? u : null;

        public string Scheme => Sys?.Scheme;
        public string Host => Sys?.Host;
        public string Path => Sys?.AbsolutePath ?? _s;
        public string LastPathSegment => Path.TrimEnd('/').Split('/').LastOrDefault();
        /// <summary>
        /// This stays percent-encoded, whereas Android's Query decodes it. It is null when the
        /// string is not an absolute URI.
        /// </summary>
        public string Query => Sys?.Query.TrimStart('?');
        public string GetQueryParameter(string key) =>
            Query?.Split('&').Select(p => p.Split('=', 2)).FirstOrDefault(p => System.Uri.UnescapeDataString(p[0]) == key) is { } kv && kv.Length == 2 ? System.Uri.UnescapeDataString(kv[1]) : null;

        /// <summary>The file path for file:// URIs and plain paths.</summary>
        public string LocalPath => Sys is { IsFile: true } u ? u.LocalPath : _s.StartsWith("file://", StringComparison.Ordinal) ? _s.Substring(7) : _s;

        public override string ToString() => _s;
        public override bool Equals(object obj) => obj is Uri u && u._s == _s;
        public override int GetHashCode() => _s.GetHashCode();
    }
}
