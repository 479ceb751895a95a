/*
 * One call carries every guild search condition: a name and four filter options for auto approval,
 * including full guilds, play style and activity time.
 */
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildDetailSearchViewModel
    {
        void OnClickSearchButton(string guildName, AutoApprovalFilterOption autoApproval,
            IncludeNoCapacityFilterOption include, GuildPlayStyleFilterOption playStyle,
            ActivityTimeFilterOption activityTime);
    }
}
