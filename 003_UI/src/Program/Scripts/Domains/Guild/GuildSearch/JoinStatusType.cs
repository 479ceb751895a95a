namespace Program.Scripts.Domains.Guild.GuildSearch
{
    /// <summary>
    /// 各設定項目を見た時に検索したギルドに加入申請できるかどうかの状態
    /// </summary>
    public enum JoinStatusType
    {
        /// <summary>
        /// ギルドからのスカウトがある状態
        /// </summary>
        HasScoutFromGuild = 0,

        /// <summary>
        /// 加入申請できる状態
        /// </summary>
        CanRequestJoin = 1,

        /// <summary>
        /// 申請中の状態申請取消できる
        /// </summary>
        AlreadyRequestingJoin = 2,
    }
}
