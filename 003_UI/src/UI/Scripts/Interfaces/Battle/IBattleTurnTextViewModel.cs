/*
 * Streams the current battle turn number as an int for the turn text.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Battle
{
    public interface IBattleTurnTextViewModel
    {
        /// <summary>
        /// 現在戦闘ターン
        /// </summary>
        IObservable<int> BattleTurnAsObservable { get; }
    }
}
