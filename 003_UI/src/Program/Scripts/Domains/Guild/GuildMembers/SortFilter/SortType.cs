namespace Program.Scripts.Domains.Guild.GuildMembers.SortFilter
{
    public enum SortType
    {
        /// <summary>
        /// デフォルト
        /// </summary>
        Default = 0,

        /// <summary>
        /// ランク
        /// </summary>
        Rank = 1,

        /// <summary>
        /// 役職
        /// </summary>
        Post = 2,

        /// <summary>
        /// 最終ログイン日時
        /// </summary>
        LastLogin = 3,
    }
}
