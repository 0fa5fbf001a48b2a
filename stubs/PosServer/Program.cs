// Stands in for the maker's cloud back-end, the card terminal and the network receipt printer
// (see Server.cs). Started on its own: PosServer [port] [dataDir]; the ports of the terminal,
// printer and line display come from POS_TERMINAL_PORT, POS_PRINTER_PORT, POS_DISPLAY_PORT and
// POS_DISCOVERY_PORT (0 or unset: a free port; discovery defaults to 9001).
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace PosServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : Env("POS_SERVER_PORT", 5080);
            string dataDir = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("POS_SERVER_DATA") ?? "pos-server-data";
            using (var server = Server.Start(port, dataDir, Env("POS_TERMINAL_PORT", 0), Env("POS_PRINTER_PORT", 0), Env("POS_DISPLAY_PORT", 0), Env("POS_DISCOVERY_PORT", 9001)))
            {
                Console.WriteLine("API " + server.ApiAddress + "  terminal " + server.TerminalPort + "  printer " + server.PrinterPort + "  display " + server.DisplayPort + "  discovery udp " + server.DiscoveryPort + "  files " + server.DataDir);
                var done = new ManualResetEventSlim();
                using (PosixSignalRegistration.Create(PosixSignal.SIGINT, c => done.Set()))
                using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => done.Set()))
                {
                    done.Wait();
                }
            }
        }

        private static int Env(string name, int fallback)
        {
            return int.TryParse(Environment.GetEnvironmentVariable(name), out int v) ? v : fallback;
        }
    }
}
