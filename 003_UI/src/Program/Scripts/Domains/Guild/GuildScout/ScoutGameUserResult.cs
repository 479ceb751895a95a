/*
 * Holds the result of a guild scouting a game user, together with a guild name, a guild icon
 * resource ID and whether the user is in the same guild. Both constructors set those three fields.
 * They differ only in whether Error is passed in or filled with code 0 and empty strings. Type
 * checks success first, then three limit codes in turn, and falls back to Unknown.
 */
using Program.Scripts.Domains.Errors;

namespace Program.Scripts.Domains.Guild.GuildScout
{
    public class ScoutGameUserResult
    {
        public ScoutGameUserResult(bool isSuccess, Error error, bool isInSameGuild,
            string guildName, string guildIconResourceID)
        {
            IsSuccess = isSuccess;
            Error = error;
            IsInSameGuild = isInSameGuild;
            GuildName = guildName;
            GuildIconResourceId = guildIconResourceID;
        }
        
        public ScoutGameUserResult(bool isSuccess, bool isInSameGuild, string guildName, string guildIconResourceID)
        {
            IsSuccess = isSuccess;
            IsInSameGuild = isInSameGuild;
            GuildName = guildName;
            GuildIconResourceId = guildIconResourceID;
            var notSetMessage = string.Empty;
            uint noCode = default;
            var noResult = string.Empty;
            Error = new Error(noCode,noResult,notSetMessage);
        }
        public bool IsSuccess { get; }
        public Error Error { get; private set; }
        public bool IsInSameGuild { get; }
        public string GuildName { get; }
        public string GuildIconResourceId { get; }

        public ScoutGameUserResultType Type
        {
            get
            {
                if (IsSuccess)
                {
                    return ScoutGameUserResultType.Success;
                }
                
                // Example: a failure with code 11004 does not match here and returns
                // AlreadyMaxScoutingCount at the next check.
                if (Error.Code.Equals(ERROR_CODE_ALREADY_MAX_GUILD_MEMBER))
                {
                    return ScoutGameUserResultType.AlreadyMaxGuildMember;
                }
                
                if (Error.Code.Equals(ERROR_CODE_ALREADY_MAX_SCOUTING_COUNT))
                {
                    return ScoutGameUserResultType.AlreadyMaxScoutingCount;
                }
                
                if (Error.Code.Equals(ERROR_CODE_ALREADY_MAX_SCOUT_COUNT))
                {
                    return ScoutGameUserResultType.AlreadyMaxScoutCount;
                }
                
                return ScoutGameUserResultType.Unknown;
            }
        }
        
        /// <summary>
        /// This max-member code differs from the constant of the same name in ApprovedScoutResult,
        /// because each result class defines its own constants.
        /// </summary>
        private const uint ERROR_CODE_ALREADY_MAX_GUILD_MEMBER = 11003;
        private const uint ERROR_CODE_ALREADY_MAX_SCOUTING_COUNT = 11004;
        private const uint ERROR_CODE_ALREADY_MAX_SCOUT_COUNT = 11005;
        
    }
}
