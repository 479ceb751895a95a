namespace Program.Scripts.Domains.Guild.GuildScout
{
    public enum ScoutGameUserResultType
    {
        Unknown = 0,
        Success = 1,

        /// <summary>
        /// すでにギルドメンバー数の上限
        /// </summary>
        AlreadyMaxGuildMember = 2,

        /// <summary>
        /// スカウト受領数上限
        /// </summary>
        AlreadyMaxScoutCount = 3,

        /// <summary>
        /// ギルドで送信中のスカウト数上限
        /// </summary>
        AlreadyMaxScoutingCount = 4,
    }
}
