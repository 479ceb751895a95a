/*
 * Represents a guild the user belongs to, as an IGuild whose IsJoinedGuild is always true. The
 * constructor sets every field. ID and IsDeleted stay fixed, while the Change methods overwrite
 * name, message, introduction, auto approval, play style, activity time and icon ID in memory
 * only, with no request made here.
 */
using Program.Scripts.Domains.Guild.GuildSearch;

namespace Program.Scripts.Domains.Guild
{
    public class JoinedGuild : IGuild
    {

        public JoinedGuild(uint _ID,
            string name,
            uint iconID, 
            string iconResourceID, 
            string introduction,
            string message,
            PlayStyleType playStyleType, 
            ActivityTimeType activityTimeType,
            bool isAutoApprove,
            bool isDeleted
        )
        {
            // The _ID parameter becomes the read-only ID. Unlike the Guild ID value object, it is
            // a uint.
            ID = _ID;
            Name = name;
            IconID = iconID;
            IconResourceID = iconResourceID;
            Introduction = introduction;
            Message = message;
            PlayStyleType = playStyleType;
            ActivityTimeType = activityTimeType;
            IsAutoApprove = isAutoApprove;
            IsDeleted = isDeleted;
        }

        public uint ID { get; }
        public string Name { get; private set; }
        public uint IconID { get; private set; }
        public string Introduction { get; private set; }
        public string Message { get; private set; }
        public PlayStyleType PlayStyleType { get; private set; }
        public ActivityTimeType ActivityTimeType { get; private set; }
        public bool IsAutoApprove { get; private set; }
        public string IconResourceID { get; private set; }

        public bool IsDeleted { get; }

        public bool IsJoinedGuild => true;

        public void ChangeName(string newGuildName)
        {
            Name = newGuildName;
        }

        public void ChangeMessage(string newGuildMessage)
        {
            Message = newGuildMessage;
        }

        public void ChangeIntroduction(string newGuildIntroduction)
        {
            Introduction = newGuildIntroduction;
        }

        public void ChangeAutoApprovalSetting(bool isAutoApproval)
        {
            IsAutoApprove = isAutoApproval;
        }

        public void ChangePlayStyle(PlayStyleType playStyle)
        {
            PlayStyleType = playStyle;
        }

        public void ChangeActivityTime(ActivityTimeType activityTime)
        {
            ActivityTimeType = activityTime;
        }

        /// <summary>
        /// Only IconID changes here. IconResourceID keeps its constructor value, so the two can
        /// stop matching after this call.
        /// </summary>
        public void ChangeIcon(uint iconID)
        {
            IconID = iconID;
        }
    }
}
