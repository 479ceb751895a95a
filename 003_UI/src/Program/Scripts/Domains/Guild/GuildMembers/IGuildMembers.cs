using Program.Scripts.Domains.GameUser;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild.GuildMembers.SortFilter;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Guild.GuildMembers
{
    /// <summary>
    /// Derives from ICollection&lt;GuildMember&gt;, so the standard add, remove and count members
    /// apply beside these lookups.
    /// </summary>
    public interface IGuildMembers : ICollection<GuildMember>
    {
        /// <summary>
        /// ギルマスの取得
        /// </summary>
        GuildMember GetMaster();

        /// <summary>
        /// サブマス取得
        /// </summary>
        GuildMember GetSubMaster();

        /// <summary>
        /// サブマスが存在するか取得
        /// </summary>
        bool SubMasterExists { get; }

        /// <summary>
        /// GameUserから取得
        /// </summary>
        GuildMember GetByGameUser(GameUser.GameUser gameUser);

        /// <summary>
        /// 自分自身のゲームユーザーIDをセット
        /// </summary>
        void SetMyGameUserID(GameUser.ID gameUserId);

        /// <summary>
        /// 自分以外のGuildMemberのリストを取得
        /// </summary>
        List<GuildMember> GetMemberListWithoutMe();

        /// <summary>
        /// 自分のGuildMemberを取得
        /// </summary>
        GuildMember GetMyself();
        
        /// <summary>
        /// 自身のギルドIDを取得
        /// </summary>
        uint GetGuildID();

        /// <summary>
        /// ソート
        /// </summary>
        IGuildMembers Sort(SortType guildMemberSortType, SortOrder sortOrder);
    }
}
