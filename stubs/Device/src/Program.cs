// The stand-in phone's console (stubs/Device): starts the app (see Phone) and reads commands from
// standard input, one a line, printing each command's output and its "ok" / "error: ..." line.
//   CaldaTia.Device [--data DIR] [--reset] [--timeout SECONDS]
using System;
using System.IO;

namespace CaldaTia.Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = null;
            bool reset = false;
            var phone = new Phone();
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--data" when i + 1 < args.Length: data = args[++i]; break;
                    case "--reset": reset = true; break;
                    case "--timeout" when i + 1 < args.Length && double.TryParse(args[i + 1], out var s): phone.Timeout = TimeSpan.FromSeconds(s); i++; break;
                    case "-h":
                    case "--help":
                        Console.WriteLine("usage: CaldaTia.Device [--data DIR] [--reset] [--timeout SECONDS]");
                        Console.WriteLine("data folder default: " + Phone.DefaultDataDirectory);
                        Console.Write("commands: " + Phone.Help);
                        return 0;
                    default:
                        Console.Error.WriteLine($"unknown option {args[i]} (try --help)");
                        return 2;
                }
            }

            phone.Crash += e => Console.Error.WriteLine("app exception: " + e);
            bool echo = Console.IsInputRedirected;
            string started;
            try { started = phone.Start(data, reset); }
            catch (Exception e) when (e is InvalidOperationException || e is IOException || e is UnauthorizedAccessException)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            Console.WriteLine($"CaldaTia Device: app data in {phone.DataDirectory}");
            Console.WriteLine(started);

            string line;
            while (!phone.HasQuit && (line = Console.ReadLine()) != null)
            {
                if (echo && line.Trim().Length > 0) Console.WriteLine("> " + line.Trim());
                var output = phone.Run(line);
                if (output.Length > 0) Console.WriteLine(output.TrimEnd('\n'));
            }
            phone.Stop();
            return 0;
        }
    }
}
