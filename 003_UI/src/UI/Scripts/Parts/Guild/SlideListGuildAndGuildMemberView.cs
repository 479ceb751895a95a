/*
 * Builds guild management cards under one parent node, picking the card prefab and source list
 * from the view model's GuildCardType. Bind creates and binds one card per view-model entry in
 * list order, and never clears anything. UpdateList destroys every child of the parent node before
 * calling Bind, so the node ends up holding only the new list. Without that clear, a second Bind
 * would add a second set of cards. In the member list, the signed-in user's own entry is dropped
 * before any card is made.
 */
using System.Linq;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Guild;
using UnityEngine;
using UtageExtensions;

namespace UI.Scripts.Parts.Guild
{
    public class SlideListGuildAndGuildMemberView : MonoBehaviour
    {
        [SerializeField, Header("サブマスター変更一覧")]
        SubMasterChangeCardView _subMasterChangeList = null;

        [SerializeField, Header("マスター委譲一覧")]
        MasterDelegationCardView _masterDelegationList = null;

        [SerializeField, Header("メンバー管理：スカウトリスト")]
        ScoutManagementCardView _scoutManagementCardList = null;

        [SerializeField, Header("メンバー管理：メンバーリスト")]
        MemberManagementCardView _memberManagementCardList = null;

        [SerializeField, Header("メンバー管理；加入申請リスト")]
        JoinRequestManagementCardView _joinRequestManagementCardList = null;
        
        [SerializeField, Header("表示する場所")]
        GameObject _partsNode = null;

        /// <summary>
        /// Only the list that matches GuildCardType is read. A GuildCardType with no case here adds
        /// no cards and leaves any existing children alone.
        /// </summary>
        public void Bind(ISlideListGuildAndGuildMemberViewModel viewModelList)
        {
            switch (viewModelList.GuildCardType)
            {
                case UIEnum.SlideListGuildCardType.SubMasterChangeList:
                    viewModelList.SubMasterChangeCardList.ForEach(InitializeSubMasterChangeView);
                    break;
                case UIEnum.SlideListGuildCardType.MasterDelegationList:
                    viewModelList.MasterDelegationCardList.ForEach(InitializeMasterDelegationView);
                    break;
                case UIEnum.SlideListGuildCardType.MemberScoutList:
                    viewModelList.ScoutManagementCardList.ForEach(InitializeScoutManagementView);
                    break;
                case UIEnum.SlideListGuildCardType.MemberList:
                    // Compares GameUserID.Value with MyData.GameUser.ID.Value, so the local player
                    // never gets a card. For example, five members that include the player give
                    // four cards. The filter runs on every Bind, so the player stays hidden after
                    // UpdateList too.
                    viewModelList.ManagementCardViewModelList
                                 .Where(x => x.GameUserID.Value != MyData.GameUser.ID.Value)
                                 .ToList()
                                 .ForEach(InitializeMemberManagementView);
                    break;
                case UIEnum.SlideListGuildCardType.MemberJoinRequestList:
                    viewModelList.JoinRequestManagementCardList.ForEach(InitializeJoinRequestManagementView);
                    break;
            }
        }

        void InitializeSubMasterChangeView(ISubMasterChangeCardViewModel viewModel)
        {
            // Passing false for worldPositionStays keeps the prefab's local position, rotation and
            // scale under the new parent. Each card instance gets its own view model through Bind.
            var card = Instantiate(_subMasterChangeList, _partsNode.transform, false);
            card.Bind(viewModel);
        }

        void InitializeMasterDelegationView(IMasterDelegationCardViewModel viewModel)
        {
            var card = Instantiate(_masterDelegationList, _partsNode.transform, false);
            card.Bind(viewModel);
        }

        void InitializeScoutManagementView(IScoutManagementCardViewModel viewModel)
        {
            var card = Instantiate(_scoutManagementCardList, _partsNode.transform, false);
            card.Bind(viewModel);
        }

        void InitializeMemberManagementView(IMemberCardViewModel viewModel)
        {
            var card = Instantiate(_memberManagementCardList, _partsNode.transform, false);
            card.Bind(viewModel);
        }

        void InitializeJoinRequestManagementView(IJoinRequestManagementCardViewModel viewModel)
        {
            var card = Instantiate(_joinRequestManagementCardList, _partsNode.transform, false);
            card.Bind(viewModel);
        }

        /// <summary>
        /// The clear must run before Bind because Bind only appends.
        /// </summary>
        public void UpdateList(ISlideListGuildAndGuildMemberViewModel listViewModel)
        {
            DeleteThumbnail();
            Bind(listViewModel);
        }

        void DeleteThumbnail()
        {
            _partsNode.transform.DestroyChildren();
        }
    }
}
