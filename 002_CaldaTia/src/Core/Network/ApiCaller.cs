using System;
using System.Threading.Tasks;
using CaldaTia;
using CaldaTia.Core.Environment;
using CaldaTia.Network;

namespace Core.Network;

/// <summary>
/// Runs one TorrarelApi server call and turns its failure into a TorrarelApiException (tracked under
/// the caller's name). With handleException the failure is shown through the global error handler
/// and the call yields null, which callers read as "did not succeed"; without it the
/// TorrarelApiException is thrown to the caller. With no network the call is not made at all.
/// </summary>
public static class ApiCaller
{
    public static async Task<T> GetWithHandledExceptions<T>(Func<Task<T>> apiCall, bool handleException, string callerName) where T : class
    {
        if (AppEnvironment.Current?.NetworkConnectivity?.IsConnected == false)
        {
            return await Fail<T>(TorrarelApiV2.NoNetworkTorrarelApiException<T>(), handleException).ConfigureAwait(false);
        }

        try
        {
            var call = apiCall?.Invoke();
            return call == null ? null : await call.ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            return await Fail<T>(TorrarelApiV2.GetTorrarelException<T>(ex, callerName), handleException).ConfigureAwait(false);
        }
    }

    private static async Task<T> Fail<T>(CaldaTia.Environment.TorrarelApiException exception, bool handleException) where T : class
    {
        if (!handleException)
        {
            throw exception;
        }

        await GlobalErrorHandler.ShowErrorAsync(exception).ConfigureAwait(false);
        return null;
    }
}
