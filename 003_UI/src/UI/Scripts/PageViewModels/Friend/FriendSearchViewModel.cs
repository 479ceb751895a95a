/*
 * Finds users either by name or as recommendations through the SearchUserComponent singleton.
 * Results are sorted by SearchUserList and published as a pack of card view-models through a
 * reactive property. Each card's approve, cancel-approve, request and reject events remove that
 * user from the stored list and republish a freshly built pack. Approve and request also take the
 * friend count that comes with the event. Each new search replaces the stored user list outright,
 * and all subscriptions live as long as `_parent`.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Friend;
using UI.Scripts.Interfaces.Friend.Page;
using UI.Scripts.Parts;
using UniRx;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Friend.SearchUser;
using Program.Scripts.Components.Friend.SearchUser;
using Program.Scripts.Domains.Base;
using Program.Scripts.Extensions;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using Program.Scripts.Components.Friend.FriendApplicant;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Friend
{
    public class FriendSearchViewModel : IFriendSearchViewModel
    {
        /// <summary>
        /// Each rebuild assigns a new pack instance here; the current pack is never changed in
        /// place.
        /// </summary>
        ReactiveProperty<FriendListCardPackModelData> _friendSearchCardList;
        Component _parent;

        /// <summary>
        /// Holds the users currently shown. A search replaces it, and card events shrink it.
        /// </summary>
        List<SearchUser> _recommendUserList;

        public FriendSearchViewModel(Component parent, int friendCount)
        {
            _recommendUserList = new List<SearchUser>();
            _friendSearchCardList = new ReactiveProperty<FriendListCardPackModelData>();
            // Starts with an empty pack, so readers get a value before the first search completes.
            _friendSearchCardList.Value = new FriendListCardPackModelData();
            FriendCount = friendCount;
            _parent = parent;
        }

        public IReadOnlyReactiveProperty<FriendListCardPackModelData> FriendListCardFriendSearchViewModelData
        {
            get
            {
                return _friendSearchCardList;
            }
        }

        public int FriendCount { get; set; }
        /// <summary>
        /// Both limits are fixed numbers and do not depend on any server data.
        /// </summary>
        public int FriendMaxCount => 50;
        /// <summary>
        /// Not cached. Every read goes to the FriendApplicantComponent singleton's property.
        /// </summary>
        public IReactiveProperty<int> SendindFriendRequestCount => FriendApplicantComponent.GetInstance().SendindFriendRequestCount;
        public int SendFriendRequestMaxCount => 30;

        public void OnClickFriendMainButton()
        {
        }

        public void OnClickFriendRequestButton()
        {
        }

        public void OnClickFriendApprovalButton()
        {
        }

        public void OnClickBlackListButton()
        {
        }

        public void OnClickFriendSearchButton(string UserName)
        {
            RequestPlayerSearch(UserName);
        }

        public void OnClickRecommendFriendSearchButton()
        {
            RequestRecommendUserSearch();
        }


        /// <summary>
        /// Builds a new pack from `_recommendUserList`, following the stored list order. Each card
        /// gets its events bound before it is added.
        /// </summary>
        FriendListCardPackModelData UpdateFriendListCardFriendSearchViewModelList()
        {
            FriendListCardPackModelData friendListCardpack = new FriendListCardPackModelData();
            foreach (var item in _recommendUserList)
            {
                int guildId = 0;
                // Zero or negative guild IDs become 0, so a GuildID of 7 gives 7 and 0 stays 0.
                if (item.GameUser.GuildID > 0)
                {
                    guildId = (int)item.GameUser.GuildID;
                }

                var friendInformation = new FriendInformation(
                    new ID(0),
                    item.GameUser.ID,
                    item.GameUser.Icon,
                    item.GameUser.Name,
                    item.GameUser.Rank,
                        guildId,
                        item.GuildName,
                        item.LastLogin);
                var friendListCardFriendSearchViewModel =
                    new FriendListCardFriendSearchViewModel(friendInformation, item, _parent);
                BindFriendListCardFriendSearchEvent(friendListCardFriendSearchViewModel);
                friendListCardpack.Add(friendListCardFriendSearchViewModel);
            }
            

            return friendListCardpack;
        }

        void BindFriendListCardFriendSearchEvent(FriendListCardFriendSearchViewModel friendListCardFriendSearchViewModel)
        {
            // The approve event carries a tuple of game user ID and new friend count. RemoveAll
            // drops every entry with that ID, so with [A, B, A], approving A leaves [B] and one
            // card.
            friendListCardFriendSearchViewModel.OnApproveAsObservable()
                .Subscribe(item =>
                {
                    var gameUserID = item.Item1;
                    var friendCount = item.Item2;
                    FriendCount = friendCount;
                    _recommendUserList.RemoveAll(x => x.GameUser.ID.Value == gameUserID);
                    _friendSearchCardList.Value = UpdateFriendListCardFriendSearchViewModelList();
                })
                .AddTo(_parent);

            // Cancel-approve carries only the user ID. FriendCount is left as it was.
            friendListCardFriendSearchViewModel.OnCancelFriendApproveAsObservable()
                .Subscribe(gameUserID =>
                {
                    _recommendUserList.RemoveAll(x => x.GameUser.ID.Value == gameUserID);
                    _friendSearchCardList.Value = UpdateFriendListCardFriendSearchViewModelList();
                })
                .AddTo(_parent);

            // Request follows the same steps as approve: take the friend count, drop the user,
            // publish a rebuilt pack.
            friendListCardFriendSearchViewModel.OnRequestAsObservable()
                .Subscribe(item =>
                {
                    var gameUserID = item.Item1;
                    var friendCount = item.Item2;
                    FriendCount = friendCount;
                    _recommendUserList.RemoveAll(x => x.GameUser.ID.Value == gameUserID);
                    _friendSearchCardList.Value = UpdateFriendListCardFriendSearchViewModelList();
                })
                .AddTo(_parent);

            // Reject, like cancel-approve, removes the user without touching FriendCount.
            friendListCardFriendSearchViewModel.OnRejectAsObservable()
                .Subscribe(gameUserID =>
                {
                    _recommendUserList.RemoveAll(x => x.GameUser.ID.Value == gameUserID);
                    _friendSearchCardList.Value = UpdateFriendListCardFriendSearchViewModelList();
                })
                .AddTo(_parent);
            
        }

        /// <summary>
        /// Searches by user name with a loading overlay. On success the results are sorted with the
        /// PlayerNameSearch type and published. On error the overlay is closed, the message is
        /// logged, the exception is thrown again, and the current list stays as it was.
        /// </summary>
        void RequestPlayerSearch(string userName)
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            SearchUserComponent.GetInstance().GetUserByName(userName)
                .Subscribe(list =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    _recommendUserList = new SearchUserList(list, SearchType.PlayerNameSearch).GetSortedList();
                    _friendSearchCardList.Value = UpdateFriendListCardFriendSearchViewModelList();
                },ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    Debug.LogError("Failed to Get:" + ex.Message);
                    throw ex;
                })
                .AddTo(_parent);
        }

        /// <summary>
        /// Works like the name search, but fetches recommended users and sorts them with the
        /// RecommendSearch type.
        /// </summary>
        void RequestRecommendUserSearch()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            SearchUserComponent.GetInstance().GetRecommendUserList()
                .Subscribe(list =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    _recommendUserList = new SearchUserList(list, SearchType.RecommendSearch).GetSortedList();
                    _friendSearchCardList.Value = UpdateFriendListCardFriendSearchViewModelList();
                },ex =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    Debug.LogError("Failed to Get:" + ex.Message);
                    throw ex;
                })
                .AddTo(_parent);
        }
    }
}
