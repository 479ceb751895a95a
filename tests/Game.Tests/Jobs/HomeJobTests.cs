/*
 * Uses the client components that the home page calls. Both tests fetch the login bonus first, and
 * their later assertions depend on that call. The first test checks that the home page shows the
 * partner unit's character group and the session user's ID, and that a receivable present waits.
 * The second test finds a daily mission that is cleared but not yet received, receives its reward,
 * and checks the item is held and the mission is marked received on a second read.
 */
using System.Linq;
using Program.Scripts.Components.Item;
using Program.Scripts.Components.LoginBonus;
using Program.Scripts.Components.Missions;
using Program.Scripts.Components.MyPage;
using Program.Scripts.Components.Present;
using Program.Scripts.Domains.Missions;
using Program.Scripts.Domains.Present;
using UniRx;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The home page as MyPageViewModel opens it after the day's login bonus, and the missions as
    /// MissionListViewModel lists them and receives a reward.
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class HomeJobTests
    {
        private readonly ServerSession _session;

        public HomeJobTests(ServerSession session)
        {
            _session = session;
        }

        [Fact]
        public void TheHomePageShowsThePartnerAndWhatWaits()
        {
            ServerSession.Await(LoginBonusComponent.GetInstance().GetLoginBonusData());

            var page = ServerSession.Await(MyPageComponent.GetInstance().Get());

            // The partner is read from the server-side user state, not through the client, and
            // Single throws unless exactly one unit has the partner's ID.
            var partner = _session.User.Units.Single(u => u.Id == _session.User.PartnerUnitId);
            // The page shows a character group, so the expected value maps the partner's character
            // ID to its group through the master data.
            Assert.Equal(_session.Store.Master.Character(partner.CharacterId).GroupId, page.MyPageCaracter.GroupID.Value);
            Assert.Equal(_session.User.Id, page.GameUser.ID.Value);
            // The login bonus of the day waits in the present box.
            Assert.True(page.NotificationSummary.ExistsReceivablePresent());
            Assert.NotEmpty(ServerSession.Await(PresentComponent.Instance.GetPresentListNoCache()));
        }

        [Fact]
        public void AnAchievedMissionsRewardIsReceived()
        {
            // The day's login achieves the daily login mission, whose reward is an item.
            ServerSession.Await(LoginBonusComponent.GetInstance().GetLoginBonusData());
            // First throws unless some daily mission is cleared and not yet received, so it relies
            // on the login bonus call above.
            var mission = ServerSession.Await(MissionComponent.Instance.GetMissionList())
                .First(m => m.MissionDetail.MissionType == MissionType.Daily && m.MissionDetail.IsCleared() && !m.MissionDetail.IsRecieved());

            // The reward call takes a mission type and a list of mission IDs; here the list holds
            // only this one.
            var result = ServerSession.Await(MissionComponent.Instance.ReceivingReward(mission.MissionDetail.MissionType, new[] { mission.ID }.ToList()));

            Assert.Equal(ReceivePresentResultType.Success, result.Type);
            var item = Assert.Single(result.ReceivedItems);
            Assert.Equal(mission.MissionDetail.GetRewardAmount(), (int) item.Count);
            // GetItemList gives a stream, and First takes its first value as the held items.
            var held = ServerSession.Await(HavingItemComponent.Instance.GetItemList().First());
            Assert.Contains(held, i => i.ID == item.ID);
            // The mission list is read again so that the received state comes from the server
            // rather than from the object already in hand.
            var again = ServerSession.Await(MissionComponent.Instance.GetMissionList()).Single(m => m.ID.Value == mission.ID.Value);
            Assert.True(again.MissionDetail.IsRecieved());
        }
    }
}
