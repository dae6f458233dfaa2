// Stand-in for Microsoft.AppCenter.Crashes.Crashes (the Microsoft.AppCenter.Crashes package).
// The real SDK sends a handled-error report to the App Center service; here there is no service,
// so the report is written to standard error, with its properties, and the app carries on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            if (exception == null)
                return;

            var report = $"[AppCenter.Crashes] handled error: {exception.GetType().FullName}: {exception.Message}";
            if (properties != null && properties.Count > 0)
                report += " {" + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}")) + "}";
            Console.Error.WriteLine(report);
        }
    }
}
