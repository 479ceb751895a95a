/*
 * Represents a player who belongs to no guild, so callers can hold an IGuild without a null check.
 * IsJoinedGuild is fixed at false. The getter-only properties are never assigned, so they keep
 * their type defaults: zero for the numbers and enums, null for the strings and false for the
 * flags. Callers should check IsJoinedGuild before calling any change method, because every one of
 * them throws.
 */
using System;
using Program.Scripts.Domains.Guild.GuildSearch;

namespace Program.Scripts.Domains.Guild
{
    public class NotJoinGuild : IGuild
    {
        public NotJoinGuild() { }

        public bool IsJoinedGuild => false;
        public uint ID { get; }
        public string Name { get; }
        public uint IconID { get; }
        public string Introduction { get; }
        public string Message { get; }
        public PlayStyleType PlayStyleType { get; }
        public ActivityTimeType ActivityTimeType { get; }
        public bool IsAutoApprove { get; }
        public string IconResourceID { get; }
        public bool IsDeleted { get; }
        
        /// <summary>
        /// Each change method throws InvalidOperationException with the same message, which says
        /// the action cannot run without a guild.
        /// </summary>
        public void ChangeName(string newGuildName)
        {
            throw new InvalidOperationException("ギルド未加入の場合実行できな動作です");
        }

        public void ChangeMessage(string newGuildMessage)
        {
            throw new InvalidOperationException("ギルド未加入の場合実行できな動作です");
        }

        public void ChangeIntroduction(string newGuildIntroduction)
        {
            throw new InvalidOperationException("ギルド未加入の場合実行できな動作です");
        }

        public void ChangeAutoApprovalSetting(bool isAutoApproval)
        {
            throw new InvalidOperationException("ギルド未加入の場合実行できな動作です");
        }

        public void ChangePlayStyle(PlayStyleType playStyle)
        {
            throw new InvalidOperationException("ギルド未加入の場合実行できな動作です");
        }

        public void ChangeActivityTime(ActivityTimeType activityTime)
        {
            throw new InvalidOperationException("ギルド未加入の場合実行できな動作です");
        }

        public void ChangeIcon(uint iconID)
        {
            throw new InvalidOperationException("ギルド未加入の場合実行できな動作です");
        }
    }
}
