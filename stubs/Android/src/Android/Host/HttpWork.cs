// Stand-in for the phone's "is the app still waiting on the network" that a person sees as a spinner:
// counts HTTP requests in flight in this process (through .NET's HttpHandlerDiagnosticListener events)
// as MainLoop pending operations, so RunUntilIdle waits for the app's web calls and their results.
// Long-lived requests (SignalR connect/poll) are not counted.
using System;
using System.Diagnostics;
using System.Net.Http;

namespace Android.Host
{
    public static class HttpWork
    {
        private static readonly object Gate = new object();
        private static readonly HashSet<HttpRequestMessage> InFlight = new();
        private static IDisposable _subscription;

        /// <summary>Requests whose URL matches are not waited for (default: SignalR's long-lived connect/poll/reconnect requests).</summary>
        public static Func<Uri, bool> IsLongLived { get; set; } = uri =>
        {
            var path = uri?.AbsolutePath ?? "";
            return path.EndsWith("/connect", StringComparison.OrdinalIgnoreCase) || path.EndsWith("/poll", StringComparison.OrdinalIgnoreCase) || path.EndsWith("/reconnect", StringComparison.OrdinalIgnoreCase);
        };

        /// <summary>Stops waiting for the requests in flight (the main loop was cleared).</summary>
        internal static void Forget() { lock (Gate) InFlight.Clear(); }

        internal static void Install()
        {
            lock (Gate)
            {
                if (_subscription != null) return;
                _subscription = DiagnosticListener.AllListeners.Subscribe(new ListenerObserver());
            }
        }

        private static HttpRequestMessage RequestOf(object payload) =>
            payload?.GetType().GetProperty("Request")?.GetValue(payload) as HttpRequestMessage;

        private static void OnEvent(KeyValuePair<string, object> e)
        {
            switch (e.Key)
            {
                case "System.Net.Http.HttpRequestOut.Start":
                    {
                        var r = RequestOf(e.Value);
                        if (r == null || IsLongLived(r.RequestUri)) return;
                        lock (Gate) if (!InFlight.Add(r)) return;
                        MainLoop.Current.BeginOperation();
                        break;
                    }
                case "System.Net.Http.HttpRequestOut.Stop":
                    {
                        var r = RequestOf(e.Value);
                        if (r == null) return;
                        lock (Gate) if (!InFlight.Remove(r)) return;
                        MainLoop.Current.EndOperation();
                        break;
                    }
            }
        }

        private sealed class ListenerObserver : IObserver<DiagnosticListener>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(new EventObserver(), (name, a, b) => true);
            }
            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }

        private sealed class EventObserver : IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(KeyValuePair<string, object> value) => OnEvent(value);
            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }
    }
}
