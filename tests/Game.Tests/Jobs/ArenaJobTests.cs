using System.Linq;
using Program.Scripts.Components.Arena;
using Program.Scripts.Components.Battle;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Domains.Party;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// The arena as PartySelectArenaView begins a match and ArenaBattleTransitObject reports its end;
    /// the arena page then reads the user's standing again (ArenaMainTransition).
    /// </summary>
    [Collection(ServerCollection.NAME)]
    public class ArenaJobTests
    {
        [Fact]
        public void AWonMatchRaisesTheRankingPoints()
        {
            var begun = ServerSession.Await(BattleCompornent.Instance.BeginMatch(false, new PartySlot(1)));
            var match = ArenaBattleDataFactory.Make(begun.Cast<App.Models.BeginMatchResult>());
            Assert.NotEmpty(match.Waves);

            var result = ServerSession.Await(ArenaComponent.Instance.EndMatch(match.ProgressId, ResultType.Complete));

            Assert.True(result.After.RankingPoint > result.Before.RankingPoint);
            ArenaComponent.Instance.ClearArenaStatusCache();
            Assert.Equal(result.After.RankingPoint, ServerSession.Await(ArenaComponent.Instance.GetArenaStatus()).RankingPoint);
        }
    }
}
