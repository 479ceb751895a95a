using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Friend;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList
{
    /// <summary>
    /// Slide list for join requests; only JoinRequestManagementCardList is filled, the other card
    /// lists stay null.
    /// </summary>
    public class SlideListOfJoinRequestViewModel: ISlideListGuildAndGuildMemberViewModel
    {
        public SlideListOfJoinRequestViewModel(List<IJoinRequestManagementCardViewModel> joinRequestManagementCardList)
        {
            // Copied so sorting never reorders the caller's list.
            JoinRequestManagementCardList = joinRequestManagementCardList.ToList();
        }
        public List<ISubMasterChangeCardViewModel> SubMasterChangeCardList { get; }
        public List<IMasterDelegationCardViewModel> MasterDelegationCardList { get; }
        public List<IScoutManagementCardViewModel> ScoutManagementCardList { get; }
        public List<IMemberCardViewModel> ManagementCardViewModelList { get; }
        public SlideListGuildCardType GuildCardType => SlideListGuildCardType.MemberJoinRequestList;
        public List<IJoinRequestManagementCardViewModel> JoinRequestManagementCardList { get; }

        /// <summary>
        /// Guild sort types do not apply to join requests, so the list is returned unchanged.
        /// </summary>
        public ISlideListGuildAndGuildMemberViewModel Sort(SortGuildType sortType, SortOrder sortOrder)
        {
            return this;
        }

        public ISlideListGuildAndGuildMemberViewModel Sort(FriendSortType sortType, SortOrder sortOrder)
        {
            // The factory throws ArgumentOutOfRangeException for any sort type other than the
            // three it maps.
            var sorter = JoinRequestListSorterFactory.GetInstance().Make(sortType);
            var joinRequestList = sorter.Sort(JoinRequestManagementCardList, sortOrder).ToList();
            return new SlideListOfJoinRequestViewModel(joinRequestList);
        }
    }
}
