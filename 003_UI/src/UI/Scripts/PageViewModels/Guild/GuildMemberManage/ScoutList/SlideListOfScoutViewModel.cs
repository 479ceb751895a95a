/*
 * Slide list view model that carries only scout cards. The other card lists have no setter and are
 * never assigned, so they stay null. Sorting by FriendSortType gets a sorter from
 * ScoutListSorterFactory and returns a new view model built on the sorted list. The SortGuildType
 * overload is not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Interface.Sort;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList
{
    public class SlideListOfScoutViewModel : ISlideListGuildAndGuildMemberViewModel
    {
        public SlideListOfScoutViewModel(List<IScoutManagementCardViewModel> scoutManagementCardList)
        {
            ScoutManagementCardList = scoutManagementCardList;
        }

        public List<ISubMasterChangeCardViewModel> SubMasterChangeCardList { get; }
        public List<IMasterDelegationCardViewModel> MasterDelegationCardList { get; }
        public List<IJoinRequestManagementCardViewModel> JoinRequestManagementCardList { get; }

        /// <summary>
        /// Scout lists can only be sorted through the FriendSortType overload; this one always
        /// throws.
        /// </summary>
        public ISlideListGuildAndGuildMemberViewModel Sort(SortGuildType sortType,
            SortOrder sortOrder)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Sort types the factory does not map throw ArgumentOutOfRangeException there. The sorted
        /// sequence is copied into a new list and wrapped in a new view model rather than stored in
        /// this one.
        /// </summary>
        public ISlideListGuildAndGuildMemberViewModel Sort(FriendSortType sortType, SortOrder sortOrder)
        {
            var sorter = ScoutListSorterFactory.GetInstance().Make(sortType);
            var sortedList = sorter.Sort(ScoutManagementCardList, sortOrder).ToList();

            return new SlideListOfScoutViewModel(sortedList);
        }

        public SlideListGuildCardType GuildCardType => SlideListGuildCardType.MemberScoutList;

        public List<IScoutManagementCardViewModel> ScoutManagementCardList { get; }

        public List<IMemberCardViewModel> ManagementCardViewModelList { get; }
    }
}
