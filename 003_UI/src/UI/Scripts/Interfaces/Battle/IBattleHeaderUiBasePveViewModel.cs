using UniRx;

namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Live PvE drop counters.
    /// </summary>
    public interface IBattleHeaderUiBasePveViewModel
    {
        /// <summary>
        /// Aドロップ獲得
        /// </summary>
        IObservable<int> AcquiredDropA { get; }

        /// <summary>
        /// Bドロップ獲得
        /// </summary>
        IObservable<int> AcquiredDropB { get; }

        /// <summary>
        /// Cドロップ獲得
        /// </summary>
        IObservable<int> AcquiredDropC { get; }

        /// <summary>
        /// Dドロップ獲得
        /// </summary>
        IObservable<int> AcquiredDropD { get; }
        
        /// <summary>
        /// ゴールド獲得
        /// </summary>
        IObservable<int> AcquiredGold { get; }
    }
}
