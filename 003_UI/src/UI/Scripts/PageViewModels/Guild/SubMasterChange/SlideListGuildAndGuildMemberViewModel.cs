/*
 * Serves as the slide-list model for the sub-master change screen and carries only its list of
 * sub-master change cards. Its card type is fixed to the sub-master change list, and both Sort
 * overloads throw NotSupportedException.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Friend;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;

namespace UI.Scripts.PageViewModels.Guild.SubMasterChange
{
    public class SlideListGuildAndGuildMemberViewModel : ISlideListGuildAndGuildMemberViewModel
    {
        public SlideListGuildAndGuildMemberViewModel(List<ISubMasterChangeCardViewModel> subMasterChangeCardList)
        {
            this.SubMasterChangeCardList = subMasterChangeCardList;
        }

        /// <summary>
        /// This list and the three below are never assigned in this class and stay null despite the
        /// default! annotation.
        /// </summary>
        public List<IMasterDelegationCardViewModel> MasterDelegationCardList { get; private set; } = default!;
        
        public List<IScoutManagementCardViewModel> ScoutManagementCardList { get; private set; } = default!;

        public List<IMemberCardViewModel> ManagementCardViewModelList { get; private set; } = default!;

        public List<IJoinRequestManagementCardViewModel> JoinRequestManagementCardList { get; private set; } = default!;

        /// <summary>
        /// Constant, so this model always reports itself as the sub-master change list.
        /// </summary>
        public SlideListGuildCardType GuildCardType => SlideListGuildCardType.SubMasterChangeList;
        public List<ISubMasterChangeCardViewModel> SubMasterChangeCardList { get; private set; }

        // SubMasterChangeでは呼び出されない
        public ISlideListGuildAndGuildMemberViewModel Sort(SortGuildType sortType, SortOrder sortOrder)
        {
            throw new System.NotSupportedException();
        }

        // SubMasterChangeでは呼び出されない
        public ISlideListGuildAndGuildMemberViewModel Sort(FriendSortType sortType, SortOrder sortOrder)
        {
            throw new System.NotSupportedException();
        }
    }
}
