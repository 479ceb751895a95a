/*
 * Exposes a guild's display fields to the guild info view. Icon, name, introduction and message
 * come straight from IGuild, while the master's name and the member count are looked up in
 * IGuildMembers each time they are read.
 */
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using UI.Scripts.Interfaces.Guild;

namespace UI.Scripts.PageViewModels.Guild.MyGuild
{
    /// <summary>
    /// ギルド情報
    /// </summary>
    public class GuildInfoViewModel : IGuildInfoViewModel
    {
        private readonly IGuild _guild;
        /// <summary>
        /// Public, unlike the guild field, and both MasterName and MemberCount query it on every
        /// read, so they reflect the member collection at that moment.
        /// </summary>
        public readonly IGuildMembers GuildMembers;

        public GuildInfoViewModel(IGuild guild , IGuildMembers guildMembers)
        {
            _guild = guild;
            GuildMembers = guildMembers;
        }

        /// <summary>
        /// 所属ギルドのアイコン
        /// </summary>
        public string IconResourceID => _guild.IconResourceID;

        /// <summary>
        /// 名前
        /// </summary>
        public string Name => _guild.Name;

        /// <summary>
        /// マスターの名前
        /// </summary>
        public string MasterName { get { return GuildMembers.GetMaster().Name; }}

        /// <summary>
        /// ギルド内に存在するメンバー数
        /// </summary>
        public int MemberCount => GuildMembers.Count;

        /// <summary>
        /// ギルド紹介文
        /// </summary>
        public string GuildIntroduction => _guild.Introduction;

        /// <summary>
        ///     ギルドメッセージ
        /// </summary>
        public string GuildMessage => _guild.Message;
    }
}
