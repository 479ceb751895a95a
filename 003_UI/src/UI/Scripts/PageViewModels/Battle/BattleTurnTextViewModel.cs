/*
 * Keeps the turn count stream given at construction and exposes it unchanged for the turn display
 * to subscribe to.
 */
using UI.Scripts.Interfaces.Battle;
using UniRx;

namespace UI.Scripts.PageViewModels.Battle
{
    /// <summary>
    /// ターン数表示
    /// </summary>
    public class BattleTurnTextViewModel : IBattleTurnTextViewModel
    {
        public IObservable<int> BattleTurnAsObservable { get; }

        public BattleTurnTextViewModel(IObservable<int> turnCount)
        {
            BattleTurnAsObservable = turnCount;
        }
    }
}
