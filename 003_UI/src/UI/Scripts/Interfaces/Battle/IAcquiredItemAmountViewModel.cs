namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// 戦利品獲得数インターフェース
    /// </summary>
    public interface IAcquiredItemAmountViewModel
    {
        /// <summary>
        /// Aドロップ獲得
        /// </summary>
        int AcquiredDropA { get; }

        /// <summary>
        /// Bドロップ獲得
        /// </summary>
        int AcquiredDropB { get; }

        /// <summary>
        /// Cドロップ獲得
        /// </summary>
        int AcquiredDropC { get; }

        /// <summary>
        /// Dドロップ獲得
        /// </summary>
        int AcquiredDropD { get; }
        
        /// <summary>
        /// ゴールド獲得
        /// </summary>
        int AcquiredGold { get; }
    }
}
