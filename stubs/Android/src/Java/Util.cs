// Stand-in for Java.Util.Locale (Mono.Android): a language tag; Default is the phone's locale (en-GB until set), which the process's current culture follows.
using System.Globalization;

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        private static Locale _default;

        public Locale(string language) : this(language, "") { }

        public Locale(string language, string country)
        {
            Language = (language ?? "").ToLowerInvariant();
            Country = (country ?? "").ToUpperInvariant();
        }

        public string Language { get; }
        public string Country { get; }

        /// <summary>The default locale: the phone's, English (United Kingdom), until set; setting it (or its first use) also sets the current .NET culture, the locale's full one (as Java formatting follows it).</summary>
        public static Locale Default
        {
            get => _default ?? (Default = new Locale("en", "GB"));
            set
            {
                _default = value;
                var culture = value?.TryCulture();
                if (culture != null)
                {
                    CultureInfo.CurrentCulture = culture;
                    CultureInfo.CurrentUICulture = culture;
                    CultureInfo.DefaultThreadCurrentCulture = culture;
                    CultureInfo.DefaultThreadCurrentUICulture = culture;
                }
            }
        }

        public string ToLanguageTag() => string.IsNullOrEmpty(Country) ? Language : Language + "-" + Country;

        private CultureInfo TryCulture()
        {
            try { return CultureInfo.GetCultureInfo(ToLanguageTag()); }
            catch (CultureNotFoundException) { return null; }
        }

        public override string ToString() => string.IsNullOrEmpty(Country) ? Language : Language + "_" + Country;
    }
}
