/*
 * Contract for the friend search page: reactive result data, friend and sent-request counts with
 * their maximums, tab taps, a search by user name and a recommended search.
 */
using UI.Scripts.Parts;
using UniRx;

namespace UI.Scripts.Interfaces.Friend.Page
{
    public interface IFriendSearchViewModel
    {
        IReadOnlyReactiveProperty<FriendListCardPackModelData> FriendListCardFriendSearchViewModelData { get; }
        /// <summary>
        /// The only settable count here, so code outside the view model can overwrite it.
        /// </summary>
        int FriendCount { get; set; }
        int FriendMaxCount { get; }
        /// <summary>
        /// Reactive and writable, unlike the fixed SendFriendRequestMaxCount.
        /// </summary>
        IReactiveProperty<int> SendindFriendRequestCount {  get; }
        int SendFriendRequestMaxCount { get; }
        
        void OnClickFriendMainButton();
        void OnClickFriendRequestButton();
        void OnClickFriendApprovalButton();
        void OnClickBlackListButton();
        void OnClickFriendSearchButton(string UserName);
        void OnClickRecommendFriendSearchButton();
    }
}
