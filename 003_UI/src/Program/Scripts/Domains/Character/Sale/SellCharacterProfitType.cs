namespace Program.Scripts.Domains.Character.Sale
{
    /// <summary>
    /// 売却経験値の種類
    /// </summary>
    public enum SellCharacterProfitType
    {
        /// <summary>
        /// ゴールド
        /// </summary>
        GOLD = 0,
        /// <summary>
        /// サブ通貨
        /// </summary>
        SUB_CURRENCY = 1
    }
}
