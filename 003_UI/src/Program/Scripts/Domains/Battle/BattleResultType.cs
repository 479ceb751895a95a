namespace Program.Scripts.Domains.Battle
{
    /// <summary>
    /// Unknown is 0, so an unset result reads as Unknown, never as Success.
    /// </summary>
    public enum BattleResultType
    {
        /// <summary>
        /// 不明(パーティが不正、クエストが不明、etc)
        /// </summary>
        Unknown,
        /// <summary>
        /// AP不足
        /// </summary>
        PointNotEnough,
        /// <summary>
        /// 戦闘開始可能(正常応答)
        /// </summary>
        Success,
    }
}
