/*
 * Fills the shared guild slide-list interface for the delegation screen, where only
 * MasterDelegationCardList is set, from the constructor, and GuildCardType always reports
 * MasterDelegationList. The other four card lists are never assigned here and stay null.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Friend;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;

namespace UI.Scripts.PageViewModels.Guild.MasterDelegation
{
    public class SlideListGuildAndGuildMemberViewModel : ISlideListGuildAndGuildMemberViewModel
    {
        public SlideListGuildAndGuildMemberViewModel(
            List<IMasterDelegationCardViewModel> masterDelegationCardList)
        {
            // The list is stored by reference rather than copied, so later changes to the caller's
            // list show through this property.
            MasterDelegationCardList = masterDelegationCardList;
        }
        
        public List<ISubMasterChangeCardViewModel> SubMasterChangeCardList { get; private set; }
        public List<IScoutManagementCardViewModel> ScoutManagementCardList { get; private set; }
        public List<IMemberCardViewModel> ManagementCardViewModelList { get; private set; }
        public List<IJoinRequestManagementCardViewModel> JoinRequestManagementCardList { get; private set; }
        public UI.Scripts.UIEnum.SlideListGuildCardType GuildCardType => SlideListGuildCardType.MasterDelegationList;
        public List<IMasterDelegationCardViewModel> MasterDelegationCardList { get; private set; }

        // MasterDelegationViewModel sorts by rebuilding this list model, so these are not called.
        public ISlideListGuildAndGuildMemberViewModel Sort(SortGuildType sortType, SortOrder sortOrder)
        {
            // Both Sort overloads throw NotSupportedException, so code that holds this object only
            // through the interface must not ask it to sort.
            throw new System.NotSupportedException();
        }

        public ISlideListGuildAndGuildMemberViewModel Sort(FriendSortType sortType, SortOrder sortOrder)
        {
            throw new System.NotSupportedException();
        }
    }
}
