/*
 * Builds a select panel entry for a player from either a friend or a guild member. Both public
 * constructors funnel into one private constructor that fills the shared fields, and only the
 * member constructor sets the master flags. Every value is fixed at construction. That includes
 * the last login text, which is worked out from the clock at that moment and does not update
 * later.
 */
using System;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild.GuildMembers;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// A player to start a chat with, picked from the friends or from the guild members.
    /// Choosing the panel reports the player's game user ID.
    /// </summary>
    public class ChatSelectInformationViewModel : IChatSelectInformationViewModel
    {
        private readonly Subject<int> _onClick = new Subject<int>();

        public ChatSelectInformationViewModel(ChatListPartsType chatListPartsType, Friend friend)
            : this(chatListPartsType, friend.GameUser.ID.Value, friend.GameUser.Rank, friend.GameUser.Icon,
                friend.GameUser.Name, friend.GuildName, friend.GameUser.LastLoginAt)
        {
        }

        /// <summary>
        /// Members pass string.Empty as the guild name, and their IconResourceID serves as the icon
        /// ID.
        /// </summary>
        public ChatSelectInformationViewModel(ChatListPartsType chatListPartsType, GuildMember member)
            : this(chatListPartsType, member.GameUserID.Value, member.Rank, member.IconResourceID,
                member.Name, string.Empty, member.LastLoginTime)
        {
            IsGuildMaster = member.IsMaster;
            IsSubGuildMaster = member.IsSubMaster;
        }

        private ChatSelectInformationViewModel(ChatListPartsType chatListPartsType, int gameUserID, int rank, string iconID,
            string userName, string guildName, DateTime lastLoginAt)
        {
            ChatListPartsType = chatListPartsType;
            GameUserID = gameUserID;
            RankNumber = rank;
            GeneralThumbnailID = iconID;
            int commonUserIconID;
            // The icon ID doubles as a numeric ID when it parses as an int; otherwise, including
            // null, CommonUserIconID is 0. For example, "12" gives 12 and "a12" gives 0.
            CommonUserIconID = int.TryParse(iconID, out commonUserIconID) ? commonUserIconID : 0;
            UserName = userName;
            GuildName = guildName;
            LastLoginTime = LoginDate.GetLastLoginText(DateTime.Now - lastLoginAt);
        }

        public ChatListPartsType ChatListPartsType { get; private set; }
        public int GameUserID { get; private set; }
        public int RankNumber { get; private set; }
        /// <summary>
        /// The battle thumbnail is always the same ID as the general thumbnail.
        /// </summary>
        public string BattleThumbnailID => GeneralThumbnailID;
        public string GeneralThumbnailID { get; private set; }
        public bool IsGuildMaster { get; private set; }
        public bool IsSubGuildMaster { get; private set; }
        public int CommonUserIconID { get; private set; }
        public string UserName { get; private set; }
        // The select panel has no guild icon to show.
        public string CommonGuildIconID => string.Empty;
        public string GuildName { get; private set; }
        public string LastLoginTime { get; private set; }

        public IObservable<int> OnClickAsObservale => _onClick;

        public void OnClickSelectUserPanel()
        {
            // Reports only the ID, not the view model, so subscribers identify the chosen player
            // by game user ID.
            _onClick.OnNext(GameUserID);
        }
    }
}
