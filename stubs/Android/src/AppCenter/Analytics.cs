// Stand-in for Microsoft.AppCenter.Analytics.Analytics (the Microsoft.AppCenter.Analytics package).
// The real SDK sends a custom event to the App Center service; here there is no service, so the event
// is written to standard error with its properties, and the app carries on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (string.IsNullOrEmpty(name))
                return;

            var report = $"[AppCenter.Analytics] event: {name}";
            if (properties != null && properties.Count > 0)
                report += " {" + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}")) + "}";
            Console.Error.WriteLine(report);
        }
    }
}
