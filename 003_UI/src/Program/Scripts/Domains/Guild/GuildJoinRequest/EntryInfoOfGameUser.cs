/*
 * Adapts a GameUser plus a join-entry ID to IGuildCardUserData so an applicant can be shown on a
 * guild card; properties read through to the wrapped user on each access and the post is always
 * General.
 */
using UI.Scripts.PageViewModels.Guild;
using Program.Scripts.Domains.GameUser;
using System;

using UIEnum = UI.Scripts.UIEnum;


namespace Program.Scripts.Domains.Guild.GuildJoinRequest
{
    /// <summary>
    /// ギルド参加者の情報
    /// </summary>
    public class EntryInfoOfGameUser : IGuildCardUserData
    {

        /// <summary>
        /// The join-entry ID, not the user ID; GuildJoinRequestRepository.Approve and Refuse send
        /// this value to the loader.
        /// </summary>
        public int ID;
        private GameUser.GameUser _gameUser;
        public EntryInfoOfGameUser(int ID,GameUser.GameUser gameUser)
        {
            this.ID = ID;
            _gameUser = gameUser;
        }

        /// <summary>ユーザーID</summary>
        public GameUser.ID GameUserID { get { return _gameUser.ID; } }

        /// <summary>アイコンリソースID</summary>
        public string IconResourceID { get { return _gameUser.Icon; } }

        /// <summary>
        /// 役職
        /// </summary>
        public UIEnum.GuildPost Post { get { return UIEnum.GuildPost.General; } }

        /// <summary>ユーザー名</summary>
        public string Name { get { return _gameUser.Name; } }

        /// <summary>階級</summary>
        public int Rank { get { return _gameUser.Rank; } }

        /// <summary>最終ログイン日時</summary>
        public DateTime LastLoginTime { get { return _gameUser.LastLoginAt; } }

    }
}
