/*
 * Holds the filters for a guild search, which GuildSearchRepository.Search unpacks field by field.
 */
namespace Program.Scripts.Domains.Guild.GuildSearch
{
    public class GuildSearchCriteria
    {
        /// <summary>
        /// These public fields stay writable after construction.
        /// </summary>
        public string GuildName;
        public PlayStyleType PlayStyle;
        public ActivityTimeType ActivityTime;
        public AutoApproveType AutoApprove;
        public bool IncludeMaxCapacity;

        public GuildSearchCriteria(
            string guildName,
            PlayStyleType playStyle,
            ActivityTimeType activityTime,
            AutoApproveType autoApprove,
            bool includeMaxCapacity
        )
        {
            GuildName = guildName;
            PlayStyle = playStyle;
            ActivityTime = activityTime;
            AutoApprove = autoApprove;
            IncludeMaxCapacity = includeMaxCapacity;
        }

        /// <summary>
        /// Search by name only: play style and activity time are Unspecified, AutoApprove is None,
        /// and guilds at full capacity are included.
        /// </summary>
        public GuildSearchCriteria(
            string searchGuildName
            )
        {
            GuildName = searchGuildName;
            PlayStyle = PlayStyleType.Unspecified;
            ActivityTime = ActivityTimeType.Unspecified;
            AutoApprove = AutoApproveType.None;
            IncludeMaxCapacity = true;
        }
    }
}
