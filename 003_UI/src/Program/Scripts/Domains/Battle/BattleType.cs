namespace Program.Scripts.Domains.Battle
{
    /// <summary>
    /// Values are implicit from 0 in declaration order, so PvE is the default.
    /// </summary>
    public enum BattleType
    {
        /// <summary>
        /// PvE
        /// </summary>
        PvE,
        /// <summary>
        /// PvP
        /// </summary>
        PvP,
        /// <summary>
        /// 擬似パーティーPvE
        /// </summary>
        GvE,
        /// <summary>
        /// チュートリアル
        /// </summary>
        Tutorial,
    }
}
