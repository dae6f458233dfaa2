/*
 * Holds the app-wide configuration and builds it from an XML resource embedded in the Settings
 * assembly. CreateSettings finds the first manifest resource whose name ends in "settings.xml",
 * deserializes it with XmlSerializer, and returns the result. If no such resource or stream
 * exists, it throws a plain Exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace CaldaTia.Core.Settings
{
    public class Settings
    {
        public string AppName { get; set; }
        public string ApiUrl { get; set; }
        public bool PreLoginScreenAvailable { get; set; }
        public bool LanguageChoiceAvailable { get; set; }
        public bool InTest { get; set; }
        public ColorSettings ColorSettings { get; set; }
        public int SearchPauseMilliseconds { get; set; }
        public bool DeveloperMode { get; set; }
        public bool MyTimetableEnabled { get; set; }
        public string InstrumentationKey { get; set; }
        public string AppCenterAndroidGuid { get; set; }
    }

    public static class SettingsFactory
    {
        public static Settings CreateSettings()
        {
            var assembly = typeof(Settings).GetTypeInfo().Assembly;

            // EndsWith here is case-sensitive. If several resources match, the first name that
            // GetManifestResourceNames returns is used.
            string resourceName =
                assembly.GetManifestResourceNames().FirstOrDefault(r => r.EndsWith("settings.xml"));

            if (resourceName == null)
            {
                throw SettingNotFoundException();
            }

            Stream resourceStream = assembly.GetManifestResourceStream(resourceName);

            if (resourceStream == null)
            {
                throw SettingNotFoundException();
            }

            // Disposing the reader at the end of the method also closes the resource stream it
            // wraps.
            using var streamReader = new StreamReader(resourceStream);
            var serializer = new XmlSerializer(typeof(Settings));
            // Elements missing from the XML leave their properties at defaults: null, false or 0.
            return (Settings)serializer.Deserialize(streamReader);
        }

        private static Exception SettingNotFoundException()
        {
            return new Exception("Could not find settings file settings.xml");
        }
    }
}
