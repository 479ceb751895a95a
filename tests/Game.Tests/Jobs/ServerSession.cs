using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Program.Scripts.Components.Auth;
using Program.Scripts.Components.Auth.User;
using UniRx;

using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The game server stand-in in this process, the client's settings pointed at it, and a new
    /// user signed up and logged in through the client's own sign-up path, shared by the job tests.
    /// </summary>
    public sealed class ServerSession : IDisposable
    {
        private const int MAX_FRAMES = 3000;

        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        private readonly Thread _thread;

        public GameServer.Store Store { get; private set; }

        public GameServer.UserState User { get; private set; }

        public ServerSession()
        {
            var port = FreePort();
            var router = new GameServer.Router();
            GameServer.Handlers.AddAll(router);
            Store = new GameServer.Store(GameServer.MasterData.Load(Path.Combine(AppContext.BaseDirectory, "master.json")), 1);
            var server = new GameServer.Server(port, router, Store);
            _thread = new Thread(() => server.Run(_cancel.Token)) { IsBackground = true };
            _thread.Start();
            WaitListening(port);

            // The settings a build ships as Resources/ApplicationConfigs, pointed at the stand-in.
            var configs = ScriptableObject.CreateInstance<ApplicationConfigs>();
            configs.ApiConfig = new ApiConfig { BaseUrl = "http://127.0.0.1:" + port };
            configs.AssetBundleConfig = new AssetBundleConfig();
            configs.TellMeDomainConfig = new TellMeDomainConfig();
            ConfigProvider.Configs = configs;

            // A fresh device: no credential left by an earlier run.
            File.Delete(Path.Combine(Application.persistentDataPath, "credential"));

            // The title's sign-up: register the name, then log in with the stored credential.
            var signUp = AuthUserComponentFactory.GetInstance();
            Await(Observable.FromCoroutine(() => signUp.RegisterUser("Tester")));
            Assert.NotNull(signUp.User);
            Assert.Equal(AuthState.Authenticated, Await(AuthComponentFactory.GetInstance().Authenticate()));
            User = Assert.Single(Store.Users);
        }

        /// <summary>
        /// Runs the engine's frames until the stream ends, and gives its last value (or throws its error).
        /// </summary>
        public static T Await<T>(UniRx.IObservable<T> stream)
        {
            var value = default(T);
            Exception error = null;
            var done = false;
            stream.Subscribe(v => value = v, e => { error = e; done = true; }, () => done = true);
            Assert.True(EngineLoop.RunUntil(() => done, MAX_FRAMES), "the call didn't end");
            if (error != null)
            {
                throw new Exception("the call failed: " + error.Message, error);
            }
            return value;
        }

        /// <summary>
        /// The error the stream ends with.
        /// </summary>
        public static Exception AwaitError<T>(UniRx.IObservable<T> stream)
        {
            Exception error = null;
            var done = false;
            stream.Subscribe(_ => { }, e => { error = e; done = true; }, () => done = true);
            Assert.True(EngineLoop.RunUntil(() => done, MAX_FRAMES), "the call didn't end");
            Assert.NotNull(error);
            return error;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void WaitListening(int port)
        {
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (DateTime.UtcNow < deadline)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(20);
                }
            }
            throw new InvalidOperationException("the game server stand-in didn't start on port " + port);
        }

        public void Dispose()
        {
            _cancel.Cancel();
            _thread.Join(2000);
        }
    }

    // Alone: the engine stand-in's frame loop and the client's singletons are shared by the whole process.
    [CollectionDefinition(NAME, DisableParallelization = true)]
    public class ServerCollection : ICollectionFixture<ServerSession>
    {
        public const string NAME = "game server";
    }
}
