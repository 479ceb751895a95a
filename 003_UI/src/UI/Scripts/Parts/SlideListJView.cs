/*
 * Places friend cards and guild office cards under one shared node, choosing the card prefab by
 * the Bind overload that the argument's static type selects. List overloads add one card per
 * element, and single-item overloads add one card. None of these Bind overloads removes existing
 * cards, so different card kinds can pile up in the same node. The two Update methods clear the
 * node before binding, and DeleteListFriendCardView removes every child, guild cards included.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Parts.Guild;
using UI.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class SlideListJView : MonoBehaviour
    {
        /// <summary>
        /// Shared parent for every card kind below; each Bind adds to it and nothing here tracks
        /// which kind a child is.
        /// </summary>
        [SerializeField] GameObject _viewNode;
        [SerializeField] FriendListCardFriendMainView _friendListCardFriendMain;
        [SerializeField] FriendListCardFriendRequestView _friendListCardFriendRequestView;
        [SerializeField] FriendListCardFriendApprovalView _friendListCardFriendApprovalView;
        [SerializeField] FriendListCardFriendSearchView _friendListCardFriendSearchView;
        [SerializeField] GuildInfoOfficeCardView _guildInformationOfficeCardView;

        /// <summary>
        /// Adds main friend cards; a null list throws at the foreach, and an empty one adds
        /// nothing.
        /// </summary>
        public void Bind(List<IFriendListCardFriendMainViewModel> viewModelList)
        {
            foreach (var friendMainViewModel in viewModelList)
            {
                var listCardFriendMainView = Instantiate(_friendListCardFriendMain, _viewNode.transform);
                listCardFriendMainView.Bind(friendMainViewModel);
            }
        }

        public void Bind(List<IFriendListCardFriendRequestViewModel> friendListCardFriendRequestViewModels)
        {
            foreach (var friendListCardFriendRequestViewModel in friendListCardFriendRequestViewModels)
            {
                var friendListCardFriendRequestView =
                    Instantiate(_friendListCardFriendRequestView, _viewNode.transform);
                friendListCardFriendRequestView.Bind(friendListCardFriendRequestViewModel);
            }
        }

        /// <summary>
        /// Clears first, then rebuilds, so the node holds only the new request cards afterwards.
        /// </summary>
        public void UpdateListFriendRequest(List<IFriendListCardFriendRequestViewModel> friendListCardFriendRequestViewModels)
        {
            DeleteListFriendCardView();
            Bind(friendListCardFriendRequestViewModels);
        }

        /// <summary>
        /// Adds one approval card per element and keeps whatever is already in the node.
        /// </summary>
        public void Bind(List<IFriendListCardFriendApprivalViewModel> friendListCardFriendApprivalViewModels)
        {
            foreach (var selectFriendListCardFriendApprivalViewModel in friendListCardFriendApprivalViewModels)
            {
                var friendListCardFriendApprovalView =
                    Instantiate(_friendListCardFriendApprovalView, _viewNode.transform);
                friendListCardFriendApprovalView.Bind(selectFriendListCardFriendApprivalViewModel);
            }
        }

        public void Bind(List<IFriendListCardFriendSearchViewModel> fiendListCardFriendSearchViewModels)
        {
            foreach (var friendListCardFriendSearchViewModel in fiendListCardFriendSearchViewModels)
            {
                var listCardFriendSearchView = Instantiate(_friendListCardFriendSearchView, _viewNode.transform);
                listCardFriendSearchView.Bind(friendListCardFriendSearchViewModel);
            }
        }

        /// <summary>
        /// Adds a single approval card next to the existing children.
        /// </summary>
        public void Bind(IFriendListCardFriendApprivalViewModel friendListCardFriendApprivalViewModel)
        {
            var friendListCardFriendApprovalView = Instantiate(_friendListCardFriendApprovalView, _viewNode.transform);
            friendListCardFriendApprovalView.Bind(friendListCardFriendApprivalViewModel);
        }

        /// <summary>
        /// Adds a single search card without clearing the node.
        /// </summary>
        public void Bind(IFriendListCardFriendSearchViewModel friendListCardFriendSearchViewModel)
        {
            var listCardFriendSearchView = Instantiate(_friendListCardFriendSearchView, _viewNode.transform);
            listCardFriendSearchView.Bind(friendListCardFriendSearchViewModel);
        }

        /// <summary>
        /// Guild office cards are read from the view model's GuildInfoOfficeCardViewModelList
        /// rather than passed as a bare list.
        /// </summary>
        public void Bind(ISlideListGuildInfoOfficeViewModel viewModel)
        {
            foreach (var guildInfoOfficeCardViewModel in viewModel.GuildInfoOfficeCardViewModelList)
            {
                var guildInfoOfficeCardView = Instantiate(_guildInformationOfficeCardView, _viewNode.transform);
                guildInfoOfficeCardView.Bind(guildInfoOfficeCardViewModel);
            }
        }

        /// <summary>
        /// Same clear-then-bind order as UpdateListFriendRequest, for guild office cards.
        /// </summary>
        public void UpdateList(ISlideListGuildInfoOfficeViewModel viewModel)
        {
            DeleteListFriendCardView();
            Bind(viewModel);
        }

        /// <summary>
        /// Removes every child of the shared node, whatever kind of card it is.
        /// </summary>
        public void DeleteListFriendCardView()
        {
            _viewNode.transform.DestroyChildren();
        }
    }
}
