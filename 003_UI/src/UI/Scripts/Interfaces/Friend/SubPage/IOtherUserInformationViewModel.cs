/*
 * Top-level contract for another user's profile popup. It composes the basic-data, guild and arena
 * view models and exposes the friend button state reactively. Friend, request and blacklist limits
 * are plain flags. It takes taps for close, party info, adding to or removing from the blacklist,
 * and each friend action. IsBlackListUser is a writable BoolReactiveProperty that consumers can
 * also flip.
 */
using UI.Scripts.SubPage;
using Program.Scripts.Domains.GameUser;
using UniRx;

namespace UI.Scripts.Interfaces.Friend.SubPage
{
    public interface IOtherUserInformationViewModel
    {
        IOtherUserBasicDataViewModel OtherUserBasicDataViewModel { get; }
        IOtherUserGuildInformationViewModel OtherUserGuildInformationViewModel { get; }
        IReadOnlyReactiveProperty<OtherUserFriendState> FriendButtonState { get; }
        bool IsFriendMaxCount { get; }
        bool IsFriendRequestMaxCount { get; }
        BoolReactiveProperty IsBlackListUser { get; }
        bool IsBlaskListMaxcount { get; }
        IOtherUserArenaInformationViewModel OtherUserArenaInformationViewModel { get; }
        /// <summary>
        /// ID resolves to the GameUser domain type through the using directive, unlike the
        /// Friend-domain FriendID in the basic data.
        /// </summary>
        ID OtherGameUserID { get; }
        void OnClickCloseButton();
        void OnClickPartyInformationButton();
        void OnClickPutInBlackListButton();
        void OnClickRemoveBlackListButton();
        void OnClickFriendRequestButton();
        void OnClickFriendReleaseButton();
        void OnClickFriendApprivalButton();
        void OnClickCancelFriendRequestButton();
    }
}
