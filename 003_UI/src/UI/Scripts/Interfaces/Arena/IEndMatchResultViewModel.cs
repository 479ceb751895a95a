
/*
 * Pairs the ranking snapshots from before and after a match.
 */
namespace UI.Scripts.Interfaces.Arena
{
    public interface IEndMatchResultViewModel
    {
        IEndMatchRankingResultViewModel RankingBefore { get; }
        IEndMatchRankingResultViewModel RankingAfter { get; }
    }
}
