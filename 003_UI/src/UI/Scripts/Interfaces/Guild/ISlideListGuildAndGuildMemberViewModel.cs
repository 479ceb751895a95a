/*
 * One slide list type shared by several management pages. GuildCardType says which of the five
 * card lists the page uses. Each Sort overload returns a slide list view model, which
 * IManagementListDataViewModel.UpdateViewModelData can then take.
 */
using Program.Scripts.Domains.Friend;
using System.Collections.Generic;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface ISlideListGuildAndGuildMemberViewModel
    {
        /// <summary>
        /// Picks which of the card lists below applies to the current page.
        /// </summary>
        SlideListGuildCardType GuildCardType { get; }
        List<ISubMasterChangeCardViewModel> SubMasterChangeCardList { get; }
        List<IMasterDelegationCardViewModel> MasterDelegationCardList { get; }
        List<IScoutManagementCardViewModel> ScoutManagementCardList { get; }
        List<IMemberCardViewModel> ManagementCardViewModelList { get; }
        List<IJoinRequestManagementCardViewModel> JoinRequestManagementCardList { get; }
        /// <summary>
        /// One overload takes guild sort types and the other friend sort types, matching the two
        /// sort enums the management lists use.
        /// </summary>
        ISlideListGuildAndGuildMemberViewModel Sort(SortGuildType sortType, SortOrder sortOrder);
        ISlideListGuildAndGuildMemberViewModel Sort(FriendSortType sortType,SortOrder sortOrder);
    }
}
