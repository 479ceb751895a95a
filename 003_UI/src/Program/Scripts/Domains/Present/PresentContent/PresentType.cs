namespace Program.Scripts.Domains.Present.PresentContent
{
    /// <summary>
    /// Implicit values from 0 in declaration order; keep new kinds at the end so existing numbers
    /// stay the same.
    /// </summary>
    public enum PresentType
    {
        /// <summary>
        /// アイテム種別：スタミナ回復、スタミナ結晶
        /// </summary>
        Item,

        /// <summary>
        /// 装備種別
        /// </summary>
        Equipment,

        /// <summary>
        /// キャラクター種別
        /// </summary>
        Character,
        /// <summary>
        /// 召喚券
        /// </summary>
        SummonTicket,
        /// <summary>
        /// 選択チケット
        /// </summary>
        SelectedTicket,
    }
}
