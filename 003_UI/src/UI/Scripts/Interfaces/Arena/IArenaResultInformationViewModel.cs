/*
 * Post-match arena figures: held and resulting ranking points, PvP points gained, a victory flag,
 * and win and loss counts.
 */
namespace UI.Scripts.Interfaces.Arena
{
    public interface IArenaResultInformationViewModel
    {
        int HavingRankingPoint { get; }
        int ResultRankingPoint { get; }
        int ObtainPvpPoint { get; }
        bool IsVictory { get; }
        int VictoryCount { get; }
        int LoseCount { get; }
    }
}
