namespace UI.Scripts.Interfaces.Battle
{
    /// <summary>
    /// Rank-up popup values, before and after.
    /// </summary>
    public interface IBattleResultPopupRankupViewModel
    {
        /// <summary>
        /// ランクアップしているか
        /// </summary>
        bool IsRankUp { get; }
        
        /// <summary>
        /// ランクアップ前のランク
        /// </summary>
        int BeforeRank { get; }
        
        /// <summary>
        /// 現在のランク
        /// </summary>
        int AfterRank { get; }
        
        /// <summary>
        /// 現在の熟練度の限界値
        /// </summary>
        int BeforeMaxAP { get; }
        
        /// <summary>
        /// 熟練度の限界値
        /// </summary>
        int AfterMaxAP { get; }
        
        /// <summary>
        /// 現在の経験値
        /// </summary>
        int BeforeCurrentAP { get; }
        
        /// <summary>
        /// 現在の経験値
        /// </summary>
        int AfterCurrentAP { get; }
    }
}
