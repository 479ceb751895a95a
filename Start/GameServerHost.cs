using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Start
{
    /// <summary>
    /// Finds the game server stand-in on 127.0.0.1 at the port of GAME_SERVER_PORT, or starts it in
    /// this process when nothing listens there (on a free port when the setting is unset).
    /// </summary>
    public sealed class GameServerHost : IDisposable
    {
        public const string PORT_SETTING = "GAME_SERVER_PORT";

        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        private Thread _thread;

        public int Port { get; private set; }

        // Set only when the server runs in this process; a test reads the users it holds.
        public GameServer.Store Store { get; private set; }

        public bool StartedHere
        {
            get { return Store != null; }
        }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        public static GameServerHost FindOrStart()
        {
            var host = new GameServerHost();
            int port;
            if (int.TryParse(Environment.GetEnvironmentVariable(PORT_SETTING), out port) && port > 0)
            {
                host.Port = port;
                if (IsListening(port))
                {
                    return host;
                }
            }
            else
            {
                host.Port = FreePort();
            }
            host.StartInProcess();
            return host;
        }

        /// <summary>
        /// A server of its own in this process, on a free port (a test's), with the given master
        /// data file or the one GAME_SERVER_MASTER names.
        /// </summary>
        public static GameServerHost StartNew(string masterPath = null)
        {
            var host = new GameServerHost { Port = FreePort() };
            host.StartInProcess(masterPath);
            return host;
        }

        /// <summary>
        /// The master data file: the one given, or the one GAME_SERVER_MASTER names, or the one beside the program.
        /// </summary>
        public static string MasterPath(string masterPath = null)
        {
            masterPath = masterPath ?? Environment.GetEnvironmentVariable("GAME_SERVER_MASTER");
            return string.IsNullOrEmpty(masterPath) ? Path.Combine(AppContext.BaseDirectory, "master.json") : masterPath;
        }

        private void StartInProcess(string masterPath = null)
        {
            masterPath = MasterPath(masterPath);
            int seed;
            if (!int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_SEED"), out seed))
            {
                seed = 1;
            }
            var router = new GameServer.Router();
            GameServer.Handlers.AddAll(router);
            Store = new GameServer.Store(GameServer.MasterData.Load(masterPath), seed);
            var server = new GameServer.Server(Port, router, Store);
            Exception failure = null;
            _thread = new Thread(() =>
            {
                try
                {
                    server.Run(_cancel.Token);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            _thread.IsBackground = true;
            _thread.Name = "game server stand-in";
            _thread.Start();
            // Run starts listening on its own thread; the frames begin once it has.
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (failure == null && !server.Started.WaitOne(20) && DateTime.UtcNow < deadline)
            {
            }
            if (failure != null || !server.Started.WaitOne(0))
            {
                throw new InvalidOperationException("The game server stand-in didn't start on port " + Port, failure);
            }
        }

        private static bool IsListening(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    return client.ConnectAsync(IPAddress.Loopback, port).Wait(500) && client.Connected;
                }
            }
            catch (AggregateException)
            {
                return false;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            _cancel.Cancel();
            if (_thread != null)
            {
                _thread.Join(2000);
            }
        }
    }
}
