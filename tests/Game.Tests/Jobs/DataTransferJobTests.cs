using System.IO;
using Program.Scripts.Components.Auth;
using Program.Scripts.Components.Auth.User;
using Program.Scripts.Components.Communication;
using Program.Scripts.Components.DataLink;
using Program.Scripts.Components.GameUser;
using UniRx;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The data transfer as DataLinkageViewModel issues it on the old device and
    /// DataFederationViewModel uses it on a new one: the code shows whose account it is, the link
    /// takes it over, and the new device signs in to it from then on.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class DataTransferJobTests
    {
        private readonly ServerSession _session;

        public DataTransferJobTests(ServerSession session)
        {
            _session = session;
        }

        [Fact]
        public void ANewDeviceTakesTheAccountOverWithItsCode()
        {
            // The old device: another player, signed in, issues a code and password.
            var mover = _session.Store.Register("Mover", "old-device-password", null);
            ApiClient.SetAccessTokenToHeader(_session.Store.IssueToken(mover));
            var link = ServerSession.Await(DataLinkComponent.GetInstance().CreateDataLink());

            var credential = Path.Combine(Application.persistentDataPath, "credential");
            var sessionCredential = File.ReadAllBytes(credential);
            var auth = AuthComponentFactory.GetInstance();
            try
            {
                // A fresh device: no credential, so the title signs a new player up first.
                File.Delete(credential);
                ApiClient.RemoveAccessTokenToHeader();
                Assert.Equal(AuthState.NoRegisterdUser, ServerSession.Await(auth.Authenticate()));
                ServerSession.Await(Observable.FromCoroutine(() => AuthUserComponentFactory.GetInstance().RegisterUser("Newcomer")));
                Assert.Equal(AuthState.Authenticated, ServerSession.Await(auth.Authenticate()));

                Assert.Equal("Mover", ServerSession.Await(DataLinkComponent.GetInstance().CheckLink(link.LinkageID, link.LinkagePassword)).Name);
                Assert.True(ServerSession.Await(DataLinkComponent.GetInstance().Link(link.LinkageID, link.LinkagePassword)).IsSuccess);

                // After the restart the device's own credential opens the account taken over.
                Assert.Equal(AuthState.Authenticated, ServerSession.Await(auth.Authenticate()));
                Assert.Equal("Mover", ServerSession.Await(GameUserComponent.Instance.FindMyself()).Name);
            }
            finally
            {
                File.WriteAllBytes(credential, sessionCredential);
                ServerSession.Await(auth.Authenticate());
            }
        }
    }
}
