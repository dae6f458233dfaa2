/*
 * Sends an exception to the analytics service with the API name and message. When the exception is
 * a Refit ApiException, it also adds the HTTP status and reason phrase.
 */
using Refit;
using CaldaTia.Core.Environment;

namespace CaldaTia.Core.Network;

public static class ApiErrorTracker
{
    public static void TrackError(Exception ex, string apiName)
    {
        var props = new Dictionary<string, string>
        {
            ["ApiName"] = apiName,
            ["Message"] = ex.Message
        };

        if (ex is ApiException apiEx)
        {
            props["HttpStatus"] = apiEx.StatusCode.ToString();
            props["Reason"] = apiEx.ReasonPhrase!;
        }

        // Nothing is tracked if no environment exists yet.
        if (AppEnvironment.Current != null)
            AppEnvironment.Current.AnalyticsService.TrackException(ex, props);
    }
}
