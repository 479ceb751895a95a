namespace Program.Scripts.Components.Guild.SortFilter
{
    /// <summary>
    /// ソートフィルタのViewタイプ
    /// </summary>
    public enum SortViewType
    {
        /// <summary>
        /// 自分のギルドの情報-ギルドメンバー一覧
        /// </summary>
        GuildMemberListForMyGuild,
        /// <summary>
        /// ギルド管理画面-マスター委譲画面
        /// </summary>
        MasterDelegationView,
    }
}
