/*
 * Holds the member cards for the guild master's member list and sorts them. Sorting by guild sort
 * type gets a sorter from MemberListSorterFactory and sorts the cards in the given order. The
 * result is wrapped in a new instance, so this one is left unchanged. The friend sort overload
 * does not sort and returns this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList.Sorter;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList
{
    /// <summary>
    /// 本実装物
    /// ギルドメンバーへ許可されているスカウトカードListおよびアプライ中のカードの管理を行う
    /// </summary>
    public class SlideListOfGuildMemberViewModel : ISlideListGuildAndGuildMemberViewModel
    {
        public SlideListOfGuildMemberViewModel(List<IMemberCardViewModel> managementCardViewModelList)
        {
            ManagementCardViewModelList = managementCardViewModelList;
        }

        public List<ISubMasterChangeCardViewModel> SubMasterChangeCardList { get; }
        public List<IMasterDelegationCardViewModel> MasterDelegationCardList { get; }
        public List<IScoutManagementCardViewModel> ScoutManagementCardList { get; }
        public List<IJoinRequestManagementCardViewModel> JoinRequestManagementCardList { get; }

        public ISlideListGuildAndGuildMemberViewModel Sort(SortGuildType sortType, SortOrder sortOrder)
        {
            // For an unsupported sort type the factory throws ArgumentOutOfRangeException, which
            // passes out of Sort.
            var sorter= MemberListSorterFactory.GetInstance().Make(sortType);
            var sorted= sorter.Sort(ManagementCardViewModelList,sortOrder).ToList();
            return new SlideListOfGuildMemberViewModel(sorted);
        }

        public ISlideListGuildAndGuildMemberViewModel Sort(FriendSortType sortType, SortOrder sortOrder)
        {
            return this;
        }

        /// <summary>
        /// Fixed to MemberList for every instance.
        /// </summary>
        public SlideListGuildCardType GuildCardType => SlideListGuildCardType.MemberList;
        public List<IMemberCardViewModel> ManagementCardViewModelList { get; }
    }
}
