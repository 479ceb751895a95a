/*
 * Backs the guild info office page: a header plate, the viewer's post and guild info, and a
 * reactive slide list of guild cards. Button methods switch the list to search results, the own
 * guild, pending applications, formed guilds or scouts.
 */
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildInfoOfficeViewModel
    {
        ICategoryPlateViewModel CategoryPlate { get; }
        GuildPost Post { get; }
        IGuildInfoViewModel GuildInfoViewModel { get; }
        /// <summary>
        /// Kept in a reactive property so the view can take a whole new card list when it changes.
        /// </summary>
        IReadOnlyReactiveProperty<ISlideListGuildInfoOfficeViewModel> SlideListGuildInfoOfficeViewModel { get; }
        IObservable<Unit> UpdateScoutList { get; }
        /// <summary> 捜索中かどうか </summary>
        bool IsScout { get; }
        /// <summary>
        /// Takes the guild name typed by the player as the search key.
        /// </summary>
        void OnClickSearchButton(string searchGuildName);
        void OnClickDetailSearchButton();
        void OnClickMyGuildButton();
        void OnClickApplyingButton();
        void OnClickFormedAGuildButton();
        void OnClickScoutListButton();
        bool IsJoinedGuild { get; }
        /// <summary> 解散済みギルド削除 </summary>
        void DeleteGuildDisolutionHistory(uint guildId);
    }
}
