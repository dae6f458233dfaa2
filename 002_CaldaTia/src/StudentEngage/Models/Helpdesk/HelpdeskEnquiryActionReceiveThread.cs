/*
 * Polls the helpdesk API every five seconds for the enquiry with a given ID and hands it, wrapped
 * in a view model, to a callback. The state is static and shared, so one enquiry is watched at a
 * time. StartThread cancels any earlier loop before starting a new one. Each loop keeps its own
 * token source, so cancelling stops that loop at its next delay or check.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using StudentEngage.Models.General;
using CaldaTia.Core.Environment;

namespace StudentEngage.Models.Helpdesk
{
    public static class HelpdeskEnquiryActionReceiveThread
    {
        private static CancellationTokenSource _cts;
        private static string _enquiryId;
        private static Action<HelpdeskEnquiryDtoViewModel> _receiveEnquiriesAction;

        public static void StartThread(Action<HelpdeskEnquiryDtoViewModel> receiveEnquiriesAction, string enquiryId)
        {
            _enquiryId = enquiryId;
            _receiveEnquiriesAction = receiveEnquiriesAction;
            _cts?.Cancel();
            _cts = new CancellationTokenSource();
            Thread();
        }

        /// <summary>
        /// StartThread must have run first, since _cts is used without a null check. The new loop
        /// captures the already cancelled source, so it exits at once without polling.
        /// </summary>
        public static void PauseThread() 
        {
            _cts.Cancel();
            Thread();
        }

        private static async void Thread()
        {
            // A local copy keeps this loop tied to its own source when a later StartThread
            // replaces _cts.
            var cts = _cts;
            try
            {
                while (!cts.IsCancellationRequested)
                {
                    await Task.Delay(TimeSpan.FromSeconds(5), cts.Token);
                    cts.Token.ThrowIfCancellationRequested();

                    var chats = await AppEnvironment.Current.TorrarelApi.GetHelpdeskEnquiries(null);
                    // A null result ends polling for good; only another StartThread restarts it.
                    if (chats == null)
                    {
                        break;
                    }

                    // If no enquiry matches, chat is null and the view model constructor throws on
                    // e.Actions; the general catch then reports it and the loop stops.
                    var chat = chats.FirstOrDefault(e => e.EnquiryId == _enquiryId);

                    // Checked again after the network call, so a loop cancelled meanwhile does not
                    // deliver its result.
                    cts.Token.ThrowIfCancellationRequested();
                    _receiveEnquiriesAction(new HelpdeskEnquiryDtoViewModel(chat));
                }
            }
            catch (TaskCanceledException)
            {
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Any other error is reported to App Center Crashes and ends the loop.
                Crashes.TrackError(ex);
                System.Diagnostics.Debugger.Break();
            }
        }
    }
}
