/*
 * Turns the detail search popup's filter choices into guild search criteria and pushes them to a
 * subject supplied by the caller. Pressing search closes all popups, maps each filter option to
 * its search type, and emits one criteria object.
 */
using Program.Scripts.Domains.Guild.GuildSearch;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildInfoOffice.DetailSearch
{
    public class GuildDetailSearchViewModel : IGuildDetailSearchViewModel
    {
        private UniRx.Subject<GuildSearchCriteria> _guildSearchCriteriaSubject;

        public GuildDetailSearchViewModel(UniRx.Subject<GuildSearchCriteria> guildSearchCriteriaSubject)
        {
            _guildSearchCriteriaSubject = guildSearchCriteriaSubject;
        }

        public void OnClickSearchButton(
            string guildName,
            AutoApprovalFilterOption autoApproval,
            IncludeNoCapacityFilterOption include,
            GuildPlayStyleFilterOption playStyle,
            ActivityTimeFilterOption activityTime)
        {
            // Popups begin closing before the criteria are emitted.
            PopupController.Instance.CloseAllStartAsCoroutine();

            // True only for On; any other value leaves guilds with no capacity out.
            var filterIncludeNoCapacity = include.Equals(IncludeNoCapacityFilterOption.On);
            // None becomes -1; any other option is cast through its integer value, so the filter
            // option numbers must match those of PlayStyleType.
            var guildPlayStyleType = (PlayStyleType)(playStyle.Equals(GuildPlayStyleFilterOption.None)? -1: (int)playStyle);
            var guildActivityTime =
                (ActivityTimeType)(activityTime.Equals(ActivityTimeFilterOption.None) ? -1 : (int)activityTime);

            // Auto approval has no None case and is cast straight across by value.
            GuildSearchCriteria guildSearchCriteria = new GuildSearchCriteria(
                guildName, guildPlayStyleType, guildActivityTime, (AutoApproveType)autoApproval, filterIncludeNoCapacity);

            // Each press emits one criteria object to the subject shared with the caller.
            _guildSearchCriteriaSubject.OnNext(guildSearchCriteria);
        }
    }
}
