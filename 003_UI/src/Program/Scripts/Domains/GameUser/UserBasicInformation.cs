/*
 * Holds a user's profile summary, read-only after construction, with the guild post worked out
 * once in the constructor from the guild ID and the member type.
 */
using System;


namespace Program.Scripts.Domains.GameUser
{
    public class UserBasicInformation
    {
        public UserBasicInformation(ID userID, string iconResourceID, string name, int rank, System.DateTime lastLoginDate, int guildMemberType, int guildID)
        {
            UserID = userID;
            Name = name;
            Rank = rank;
            LastLoginDate = lastLoginDate;
            IconResourceID = iconResourceID;
            // A guild ID of 0 forces post value 0 whatever the member type; e.g. guildID 0 with
            // type 2 gives (GuildPost)0, while guildID 5 with type 2 gives (GuildPost)2.
            GuildPost = (UI.Scripts.UIEnum.GuildPost)(guildID == 0?0: guildMemberType);
            GuildID = guildID;
        }

        public ID UserID { get; }
        public string IconResourceID { get;private set;  }
        public string Name { get;  }
        public int Rank { get; }
        public DateTime LastLoginDate { get;  }
        public UI.Scripts.UIEnum.GuildPost GuildPost { get; }
        /// <summary>ギルドID</summary>
        public int GuildID { get; }
    }
}
