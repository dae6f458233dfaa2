/*
 * Applies the app's chosen language to a Context. SetLocale leaves the context unchanged when no
 * language is set, and otherwise takes the API 24+ path or the older one. Both paths also set the
 * JVM default locale.
 */
using Android.Content;
using Android.OS;
using CaldaTia.Core.Environment;
using Java.Util;

namespace CaldaTia.Droid.Infrastructure.Utilities
{
    public class LocaleHelper
    {
        public static Context SetLocale(Context @base)
        {
            var languageCode = AppEnvironment.LanguageCode;
            if (string.IsNullOrEmpty(languageCode))
                return @base;
            return Build.VERSION.SdkInt >= BuildVersionCodes.N ? UpdateResources(@base, languageCode) : UpdateResourcesLegacy(@base, languageCode);
        }

        #pragma warning disable CS0618
        /// <summary>
        /// Returns a new configuration context. The caller must use the returned context for the
        /// language to take effect.
        /// </summary>
        private static Context UpdateResources(Context context, string language)
        {
            var locale = new Locale(language);
            Locale.Default = locale;
            var configuration = context.Resources.Configuration;
            configuration.Locales = new LocaleList(locale);
            configuration.SetLayoutDirection(locale);
            #pragma warning disable CA1416 //#Suppress CA1416 compile check warning for Android-only implementation code
            var updatedContext = context.CreateConfigurationContext(configuration);
            return updatedContext;
        }

        /// <summary>
        /// Changes the existing resources in place and returns the same context.
        /// </summary>
        private static Context UpdateResourcesLegacy(Context context, string language)
        {
            var locale = new Locale(language);
            Locale.Default = locale;
            var configuration = context.Resources.Configuration;
            configuration.Locale = locale;

            if ((int)Build.VERSION.SdkInt >= 17)
            {
                configuration.SetLayoutDirection(locale);
            }

            context.Resources.UpdateConfiguration(configuration, context.Resources.DisplayMetrics);

            return context;
        }
    }
}
