// Stands in for the maker's cloud back-end (account, auth, inventory, order and customer services), the card
// terminal (EMV over HTTP/XML and its UDP discovery), the network receipt printer and the VTI line
// display. Everything binds to 127.0.0.1 and lives in memory, seeded from seed.json beside the
// program; nothing is kept across runs.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace PosServer
{
    public sealed class Server : IDisposable
    {
        public string ApiAddress { get; private set; }
        public int Port { get; private set; }
        public int TerminalPort { get; private set; }
        public int PrinterPort { get; private set; }
        public int DisplayPort { get; private set; }
        public int DiscoveryPort { get; private set; }
        public string DataDir { get; private set; }
        /// <summary>Bytes received by the printer port, appended in order.</summary>
        public string PrinterFile => Path.Combine(DataDir, "printer.bin");
        /// <summary>Text received by the line display port.</summary>
        public string DisplayFile => Path.Combine(DataDir, "display.txt");
        /// <summary>The live store: the seed plus everything posted since (lock it while reading).</summary>
        public Store Store { get; private set; }

        private int _inFlight;

        /// <summary>HTTP requests being answered now.</summary>
        public int InFlight => Volatile.Read(ref _inFlight);

        private WebApplication _app;
        private TcpListener _printer, _display;
        private UdpClient _discovery;
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();

        /// <summary>
        /// Starts every part on 127.0.0.1. Port 0 takes a free port; discoveryPort below 0 leaves the
        /// UDP discovery out (the app asks on 9001). The register configuration served points the
        /// terminal, printer and line display at the ports bound here.
        /// </summary>
        public static Server Start(int port, string dataDir, int terminalPort = 0, int printerPort = 0, int displayPort = 0, int discoveryPort = 9001)
        {
            var s = new Server();
            s.DataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(s.DataDir);
            s._printer = Listen(printerPort);
            s._display = Listen(displayPort);
            s.PrinterPort = ((IPEndPoint)s._printer.LocalEndpoint).Port;
            s.DisplayPort = ((IPEndPoint)s._display.LocalEndpoint).Port;
            s.Port = port == 0 ? FreePort() : port;
            s.TerminalPort = terminalPort == 0 ? FreePort() : terminalPort;
            s.ApiAddress = "http://127.0.0.1:" + s.Port;
            s.Store = new Store(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")), s.TerminalPort, s.PrinterPort, s.DisplayPort);

            _ = s.Keep(s._printer, s.PrinterFile, false);
            _ = s.Keep(s._display, s.DisplayFile, true);
            if (discoveryPort >= 0)
            {
                // Several stand-ins on one machine (parallel test runs) may all answer on the app's fixed port.
                s._discovery = new UdpClient();
                s._discovery.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                s._discovery.Client.Bind(new IPEndPoint(IPAddress.Loopback, discoveryPort));
                s.DiscoveryPort = ((IPEndPoint)s._discovery.Client.LocalEndPoint).Port;
                _ = s.Discover();
            }

            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseKestrel(o =>
            {
                o.Listen(IPAddress.Loopback, s.Port);
                o.Listen(IPAddress.Loopback, s.TerminalPort);
            });
            var app = builder.Build();
            app.Use(async (context, next) =>
            {
                Interlocked.Increment(ref s._inFlight);
                try { await next(); }
                finally { Interlocked.Decrement(ref s._inFlight); }
            });
            var terminal = new Terminal(s.Store);
            app.MapPost("/ProcessEMVTransaction/", async (HttpContext c) =>
                c.Connection.LocalPort == s.TerminalPort ? Results.Text(terminal.Answer(await new StreamReader(c.Request.Body).ReadToEndAsync()), "application/xml") : Results.NotFound());
            Api.Map(app, s.Store, s.TerminalPort);
            app.StartAsync().GetAwaiter().GetResult();
            s._app = app;
            return s;
        }

        private static TcpListener Listen(int port)
        {
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            return l;
        }

        private static int FreePort()
        {
            var l = Listen(0);
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        /// <summary>
        /// Appends what each connection sends to the file. The line display's "Connection from ..."
        /// greeting ends without a newline, so one is added after it; "&lt;EOF&gt;" closes a session.
        /// </summary>
        private async Task Keep(TcpListener listener, string file, bool lines)
        {
            while (!_stop.IsCancellationRequested)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(_stop.Token); }
                catch (Exception) { return; }
                _ = Task.Run(async () =>
                {
                    using (client)
                    {
                        var stream = client.GetStream();
                        var buffer = new byte[4096];
                        int n;
                        try
                        {
                            while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, _stop.Token)) > 0)
                            {
                                var bytes = buffer.AsSpan(0, n).ToArray();
                                if (lines)
                                {
                                    var text = Encoding.ASCII.GetString(bytes);
                                    if (text.StartsWith("Connection from ") && !text.EndsWith("\n")) text += "\n";
                                    bytes = Encoding.ASCII.GetBytes(text.Replace("<EOF>", "<EOF>\n"));
                                }
                                lock (this) { using (var f = new FileStream(file, FileMode.Append)) f.Write(bytes, 0, bytes.Length); }
                            }
                        }
                        catch (Exception) { }
                    }
                });
            }
        }

        /// <summary>Answers "Who has &lt;serial&gt;" for the seeded terminal with "&lt;serial&gt; is at:127.0.0.1".</summary>
        private async Task Discover()
        {
            while (!_stop.IsCancellationRequested)
            {
                UdpReceiveResult r;
                try { r = await _discovery.ReceiveAsync(_stop.Token); }
                catch (Exception) { return; }
                var text = Encoding.UTF8.GetString(r.Buffer);
                if (!text.StartsWith("Who has ")) continue;
                var serial = text.Substring("Who has ".Length).Trim();
                bool known;
                lock (Store) { known = Store.TerminalSerials().Contains(serial); }
                if (!known) continue;
                var reply = Encoding.UTF8.GetBytes(serial + " is at:127.0.0.1");
                await _discovery.SendAsync(reply, reply.Length, r.RemoteEndPoint);
            }
        }

        public void Dispose()
        {
            _stop.Cancel();
            _app?.StopAsync().GetAwaiter().GetResult();
            _app?.DisposeAsync().AsTask().GetAwaiter().GetResult();
            _printer.Stop();
            _display.Stop();
            _discovery?.Dispose();
        }
    }
}
