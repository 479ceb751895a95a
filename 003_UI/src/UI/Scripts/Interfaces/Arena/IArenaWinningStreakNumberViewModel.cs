/*
 * Holds the current win streak count with a change stream for refreshes.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IArenaWinningStreakNumberViewModel
    {
        int WinningStreakNumber { get; }
        IObservable<Unit> OnModelChanged();
    }
}
