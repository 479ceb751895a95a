/*
 * Holds a winning streak count in a reactive property, so the count can be read directly and its
 * changes observed as Unit signals.
 */
using UI.Scripts.Interfaces.Arena;
using UniRx;

namespace UI.Scripts.PageViewModels.Arena
{
    public class ArenaWinningStreakNumberViewModel: IArenaWinningStreakNumberViewModel
    {
        private ReactiveProperty<int> _winningStreakNumber = new ReactiveProperty<int>();

        public ArenaWinningStreakNumberViewModel(int winningStreakNumber)
        {
            _winningStreakNumber.Value = winningStreakNumber;
        }

        public int WinningStreakNumber => _winningStreakNumber.Value;
        
        /// <summary>
        /// The property replays its current value, so a new subscriber gets one signal at once.
        /// </summary>
        public IObservable<Unit> OnModelChanged()
        {
            return _winningStreakNumber.AsUnitObservable();
        }
    }
}
