/*
 * A card for one player's join request, as guild officers see it. Approving and rejecting each go
 * from a click, through a confirm stream and a popup-button method, to result streams. Approval
 * can also fail on member capacity.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IJoinRequestManagementCardViewModel
    {
        IGuildCardUserDataViewModel GuildCardUserDataViewModel { get; }
        void OnClickApprovalButton();
        IObservable<Unit> ShowConfirmApprovalPopup { get; }
        void OnClickApprovalPopupButton();
        IObservable<Unit> ShowApprovalSuccessPopup { get; }
        /// <summary>
        /// A capacity failure is reported apart from the general approval failure.
        /// </summary>
        IObservable<Unit> ShowApprovalMemberCapacityFailurePopup { get; }
        IObservable<Unit> ShowApprovalFailurePopup { get; }
        void OnClickRejectButton();
        IObservable<Unit> ShowConfirmRejectPopup { get; }
        void OnClickRejectPopupButton();
        IObservable<Unit> ShowRejectSuccessPopup { get; }
        IObservable<Unit> ShowRejectFailurePopup { get; }
        /// <summary> 成功ポップアップ OKボタン押下 </summary>
        void OnClickCloseButtonOfApprovalSuccessPopup();
        /// <summary>
        /// Plain per-card values, exposed beside the user data.
        /// </summary>
        int ID { get; }
        System.DateTime LastLoginTime { get; }
        int Rank { get; }
    }
}
