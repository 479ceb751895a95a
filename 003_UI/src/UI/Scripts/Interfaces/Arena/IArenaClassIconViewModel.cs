/*
 * Exposes an arena class ID and an OnModelChanged stream that views subscribe to in order to
 * refresh.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Arena
{
    public interface IArenaClassIconViewModel
    {
        int ArenaClassID { get; }
        IObservable<Unit> OnModelChanged();
    }
}
