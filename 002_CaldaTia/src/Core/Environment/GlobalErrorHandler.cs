/*
 * Turns reported exceptions into a debug printout, an analytics event and, for two API response
 * codes, a dialog. As an exception observer it reacts only to OnError, which logs the error and
 * then awaits ShowErrorAsync; OnNext and OnCompleted do nothing.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Refit;
using CaldaTia.Environment;
using CaldaTia.Core.Helper;
using CaldaTia.Core.Environment;
using CaldaTia.Network;
using CaldaTia.Localization.Resources;

namespace CaldaTia.Core.Environment
{
    public class GlobalErrorHandler : IObserver<Exception>
    {
        public void OnNext(Exception error)
        {
        }

        public async void OnError(Exception error)
        {
            Dbg.BreakAndLog(error);
            await ShowErrorAsync(error);
        }

        public void OnCompleted()
        {
        }

        /// <summary>
        /// Every exception is tracked and tagged with the user ID, which is -1 when no owner is
        /// set. Uri and Inner are added only when the TorrarelApiException wraps a Refit ApiException.
        /// </summary>
        public static async Task ShowErrorAsync(Exception ex)
        {
            var torrarelApiException = ex as TorrarelApiException;
            var dialogService = AppEnvironment.Current.DialogService;
            PrintException(ex);
            Dictionary<string, string> toTrack = new()
            {
                {"User ID", UserContext.Instance.Id.ToString()},
            };
            ApiException apiEx = torrarelApiException?.Response?.Exception as ApiException;
            if (apiEx != null)
            {
                toTrack.Add("Uri", apiEx.Uri.AbsoluteUri);
                toTrack.Add("Inner", apiEx.ToString());
            }

            AppEnvironment.Current.AnalyticsService.TrackException(ex, toTrack);


            // Tracking has already run by this point. A null code, which covers any exception that
            // is not a TorrarelApiException or carries no response, shows no dialog, and neither
            // do the other listed codes. NoNetwork shows an error, and Forbidden shows an
            // access-denied message. Any other code value throws ArgumentOutOfRangeException out
            // of this method.
            switch (torrarelApiException?.Response?.ResponseCode)
            {
                case ResponseStatusCode.NoNetwork:
                    await dialogService.ShowError(AppResources.NoInternetConnection);
                    break;
                case ResponseStatusCode.Forbidden:
                    await dialogService.ShowMessage(AppResources.AccessDenied, AppResources.DenyViewContent);
                    break;
                case null:
                case ResponseStatusCode.Ok:
                case ResponseStatusCode.HttpStatusError:
                case ResponseStatusCode.AuthenticationError:
                case ResponseStatusCode.TaskCancelled:
                case ResponseStatusCode.Exception:
                case ResponseStatusCode.ErrorMessage:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Writes the message and stack trace between separator lines to debug output. A null
        /// exception prints empty fields and does not throw.
        /// </summary>
        private static void PrintException(Exception ex)
        {
            Dbg.Write("\r\n\r\n");
            Dbg.Write("*************************************************************");
            Dbg.Write($"ERROR {ex?.Message} \r\n\r\n{ex?.StackTrace}\r\n");
            Dbg.Write("-------------------------------------------------------------");
            Dbg.Write("\r\n\r\n");
        }
    }
}
