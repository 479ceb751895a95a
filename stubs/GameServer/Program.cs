// Stand-in for the game's server: start-up (dotnet run --project stubs/GameServer). Settings come from environment variables:
//   GAME_SERVER_PORT   port on 127.0.0.1 (default 5080)
//   GAME_SERVER_MASTER master data file (default master.json beside the program)
//   GAME_SERVER_SEED   seed of the gacha draws (default 1)
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = Setting("GAME_SERVER_PORT", 5080);
            var seed = Setting("GAME_SERVER_SEED", 1);
            var masterPath = Environment.GetEnvironmentVariable("GAME_SERVER_MASTER");
            if (string.IsNullOrEmpty(masterPath))
            {
                masterPath = Path.Combine(AppContext.BaseDirectory, "master.json");
            }

            var store = new Store(MasterData.Load(masterPath), seed);
            var router = new Router();
            Handlers.AddAll(router);

            var cancel = new CancellationTokenSource();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                cancel.Cancel();
            };
            Console.WriteLine("Game server stand-in on http://127.0.0.1:{0}/ ({1} routes)", port, router.Count);
            new Server(port, router, store).Run(cancel.Token);
            return 0;
        }

        private static int Setting(string name, int fallback)
        {
            int value;
            return int.TryParse(Environment.GetEnvironmentVariable(name), out value) ? value : fallback;
        }
    }
}
