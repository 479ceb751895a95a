namespace Program.Scripts.Domains.SelectedTicket
{
    /// <summary>
    /// Unlike the other result enums here, Success is first with value 0, so a default value reads
    /// as Success.
    /// </summary>
    public enum SelectedTicketResultType
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success,

        /// <summary>
        /// アイテム所持制限オーバー
        /// </summary>
        ItemOverLimit,

        /// <summary>
        /// キャラクター所持制限オーバー
        /// </summary>
        CharacterOverLimit,

        /// <summary>
        /// 装備所持制限オーバー
        /// </summary>
        EquipmentOverLimit,

        /// <summary>
        /// 有効期限切れ
        /// </summary>
        ExpiredTime,

        /// <summary>
        /// 不明なエラー
        /// </summary>
        Unknown,
    }
}
