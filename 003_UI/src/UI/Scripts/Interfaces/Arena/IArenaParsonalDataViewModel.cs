/*
 * The player's arena stats: class name and icon, win streak, ranking point and the RP still needed
 * for the next class, total rank, and game, win and loss counts, plus a beginner-class stream and
 * OnModelChanged.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IArenaParsonalDataViewModel
    {
        IObservable<bool> IsBeginnerClassAsObservable { get; }
        IArenaClassIconViewModel ArenaClassIconViewModel { get; }
        IArenaWinningStreakNumberViewModel ArenaWinningStreakNumberViewModel { get; }
        string ArenaClassName { get; }
        int RankingPoint { get; }
        int NeedRPForNextArenaClass { get; }
        int TotalRank { get; }
        int TotalGameCount { get; }
        int TotalWinGameCount { get; }
        int TotalLoseGameCount { get; }
        IObservable<Unit> OnModelChanged();
    }
}
