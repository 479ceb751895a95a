using System.Linq;
using Program.Scripts.Components.Friend;
using Program.Scripts.Components.Friend.FriendApplicant;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// Friends as the friend pages use them: a request sent to another player and listed among
    /// those sent (FriendSearchViewModel), and one from another player approved and the friend
    /// listed (FriendApprovalViewModel).
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class FriendJobTests
    {
        private readonly ServerSession _session;

        public FriendJobTests(ServerSession session)
        {
            _session = session;
        }

        [Fact]
        public void ARequestSentIsListedAmongThoseSent()
        {
            var other = _session.Store.Register("Rival", "other-password", null);

            Assert.True(ServerSession.Await(FriendApplicantComponent.GetInstance().PostApplicant(other.Id)));

            var sent = ServerSession.Await(FriendApplicantComponent.GetInstance().GetApplicantList());
            Assert.Contains(sent, a => a.GameUser.ID.Value == other.Id);
        }

        [Fact]
        public void AnApprovedRequestMakesAFriend()
        {
            // Another player asks this user, as the server records a request sent to it.
            var other = _session.Store.Register("Ally", "other-password", null);
            _session.Store.FriendRequests.Add(new GameServer.FriendRequest { Id = _session.Store.NextId(), From = other.Id, To = _session.User.Id });
            var applicants = FriendApplicantComponent.GetInstance();
            Assert.Contains(ServerSession.Await(applicants.GetApprovalList()), a => a.GameUser.ID.Value == other.Id);

            Assert.NotNull(ServerSession.Await(applicants.PostApproval(applicants.GetApprovalGameUserIDs(), applicants.GetApprovalFriendRequestIDs())));

            var friends = ServerSession.Await(FriendComponent.GetInstance().GetList());
            Assert.Contains(friends, f => f.GameUser.ID.Value == other.Id);
        }
    }
}
