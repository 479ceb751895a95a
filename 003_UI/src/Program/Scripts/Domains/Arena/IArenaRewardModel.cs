namespace Program.Scripts.Domains.Arena
{
    /// <summary>
    /// アリーナに対して報酬情報を持っている
    /// </summary>
    public interface IArenaRewardModel
    {
        /// <summary>
        /// 報酬ID
        /// </summary>
        RewardID RewardID { get; }
        /// <summary>
        /// クラスIDを格納
        /// </summary>
        ClassID ClassID { get; }
        /// <summary>
        /// クラス名を格納
        /// </summary>
        ClassName ClassName { get; }
        /// <summary>
        /// 通貨量を格納
        /// </summary>
        int VirtualCurrencyAmount { get; }
        /// <summary>
        /// 周回通貨を格納
        /// </summary>
        int SubCurrencyAmount { get; }
    }
}
