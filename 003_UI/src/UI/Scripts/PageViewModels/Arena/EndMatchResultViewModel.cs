/*
 * Pairs the ranking snapshots from before and after a match. ArenaMainViewModel compares their
 * class IDs to detect a promotion or demotion.
 */
using UI.Scripts.Interfaces.Arena;

namespace UI.Scripts.PageViewModels.Arena
{
    public class EndMatchResultViewModel : IEndMatchResultViewModel
    {
        public EndMatchResultViewModel(
            IEndMatchRankingResultViewModel rankingBefore,
            IEndMatchRankingResultViewModel rankingAfter)
        {
            RankingBefore = rankingBefore;
            RankingAfter = rankingAfter;
        }
        public IEndMatchRankingResultViewModel RankingBefore { get; }
        public IEndMatchRankingResultViewModel RankingAfter { get; }
    }
}
