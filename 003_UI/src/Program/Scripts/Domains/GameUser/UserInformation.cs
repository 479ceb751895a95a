/*
 * Bundles what a user's profile view needs: a character resource, the basic user data, arena data
 * and guild data, all set once in the constructor. GetUserID reaches through the basic data to the
 * raw user ID number.
 */
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Guild;

namespace Program.Scripts.Domains.GameUser
{
    /// <summary>
    /// ユーザー情報
    /// </summary>
    public class UserInformation
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="characterResourceID">キャラクターリソースID</param>
        /// <param name="gameUser">ゲームユーザー</param>
        /// <param name="arenaInformation">闘技場情報</param>
        /// <param name="guildInformation">ギルド情報</param>
        public UserInformation(ResourceID characterResourceID, UserBasicInformation gameUser, ArenaInformation arenaInformation, GuildInformation guildInformation)
        {
            CharacterResourceID = characterResourceID;
            UserBasicInformation = gameUser;
            ArenaInformation = arenaInformation;
            GuildInformation = guildInformation;
        }

        /// <summary>キャラクターリソースID</summary>
        public ResourceID CharacterResourceID { get; }
        /// <summary>ゲームユーザー</summary>
        public UserBasicInformation UserBasicInformation { get; }
        /// <summary>闘技場情報</summary>
        public ArenaInformation ArenaInformation { get; }
        /// <summary>ギルド情報</summary>
        public GuildInformation GuildInformation { get; }

        /// <summary>
        /// ユーザーIDを取得
        /// </summary>
        public int GetUserID()
        {
            // Reads UserID.Value through UserBasicInformation, so a null gameUser passed to the
            // constructor makes this call throw NullReferenceException.
            return this.UserBasicInformation.UserID.Value;
        }
    }
}
