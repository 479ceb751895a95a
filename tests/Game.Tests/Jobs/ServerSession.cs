using System;
using System.IO;
using Program.Scripts.Components.Auth;
using Program.Scripts.Components.Auth.User;
using Start;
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

        private readonly GameServerHost _host;

        public GameServer.Store Store
        {
            get { return _host.Store; }
        }

        public GameServer.UserState User { get; private set; }

        public ServerSession()
        {
            // A clean engine (no scene of an earlier test), the stand-in in this process, the settings at it.
            EngineLoop.Reset();
            _host = GameServerHost.StartNew();
            Settings.Apply(_host.BaseUrl);

            // A fresh device: no credential left by an earlier run.
            File.Delete(Path.Combine(Application.persistentDataPath, "credential"));

            // The title's sign-up: register the name, then log in with the stored credential.
            var signUp = AuthUserComponentFactory.GetInstance();
            Await(Observable.FromCoroutine(() => signUp.RegisterUser("Tester")));
            Assert.NotNull(signUp.User);
            Assert.Equal(AuthState.Authenticated, Await(AuthComponentFactory.GetInstance().Authenticate()));
            User = Assert.Single(Store.Users, u => !Store.MasterPlayers.ContainsKey(u.Id));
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

        public void Dispose()
        {
            _host.Dispose();
        }
    }

    // Alone: the engine stand-in's frame loop and the client's singletons are shared by the whole process.
    [CollectionDefinition(NAME, DisableParallelization = true)]
    public class ServerCollection : ICollectionFixture<ServerSession>
    {
        public const string NAME = "game server";
    }
}
