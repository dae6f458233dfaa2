/*
 * Starts the test server as a child dotnet process, finds the URL it listens on by reading its
 * standard output, and records every output line in Log so tests can ask with Received whether a
 * request was logged. FreePort lets a test pick a port before any server exists, so it can later
 * start a server on that same port. Dispose ends the process tree.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CaldaTia.Tests.Jobs
{
    /// <summary>
    /// The server stand-in (stubs/Server) run as its own process on a loopback port, with a fresh
    /// store from its seed; Log holds the request lines it prints.
    /// </summary>
    public sealed class ServerProcess : IDisposable
    {
        private readonly Process _process;
        public readonly ConcurrentQueue<string> Log = new();
        public string Url { get; }

        public ServerProcess(int port = 0)
        {
            // The build folder is chosen by whether the test's own output path contains
            // "/Release/". Otherwise Debug is used.
            var build = AppContext.BaseDirectory.Contains("/Release/") ? "Release" : "Debug";
            var root = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "CaldaTia.sln"))) root = root.Parent;
            var server = Path.Combine(root.FullName, "stubs", "Server", "bin", build, "net10.0", "CaldaTia.Server.dll");

            // UseShellExecute must be false for standard output to be redirected.
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            start.ArgumentList.Add(server);
            start.ArgumentList.Add("--urls");
            // With the default port 0, the server is given a free port, so the real URL is learned
            // only from its output.
            start.ArgumentList.Add($"http://127.0.0.1:{port}");
            _process = Process.Start(start);
            var ready = new ManualResetEventSlim();
            string url = null;
            _process.OutputDataReceived += (_, e) =>
            {
                // A null line marks the end of the output stream.
                if (e.Data == null) return;
                Log.Enqueue(e.Data);
                if (url == null && e.Data.Contains(" listening on "))
                {
                    url = e.Data.Split(' ').First(word => word.StartsWith("http://")) + "/";
                    ready.Set();
                }
            };
            // Reading starts only after the handler is attached, so no early line is missed.
            _process.BeginOutputReadLine();
            // Url is read only after the event is set, and startup fails if that takes more than
            // 30 seconds.
            if (!ready.Wait(TimeSpan.FromSeconds(30))) throw new InvalidOperationException("the server stand-in did not start");
            Url = url;
        }

        public static int FreePort()
        {
            // Binding to port 0 makes the system assign a free loopback port, which is read and
            // then released.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The match is a substring, so an expected line without the "-&gt; 200" suffix accepts any
        /// status.
        /// </summary>
        public bool Received(string requestLine) => Log.Any(line => line.Contains(requestLine));

        public void Dispose()
        {
            // Passing true kills the whole process tree, not just the dotnet host.
            _process.Kill(true);
            _process.WaitForExit();
        }
    }
}
