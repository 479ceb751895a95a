/*
 * A card for a scout the guild sent, with a cancel flow: a click, a confirm stream, the popup
 * button, then a success or failure stream. ID, rank and last login are exposed on each card.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IScoutManagementCardViewModel
    {
        IGuildCardUserDataViewModel UserData { get; }
        void OnClickCancelButton();
        /// <summary>
        /// Confirm step between OnClickCancelButton and OnClickCancelPopupButton.
        /// </summary>
        IObservable<Unit> ShowConfirmCancelPopup { get; }
        void OnClickCancelPopupButton();
        IObservable<Unit> ShowSuccessPopup { get; }
        IObservable<Unit> ShowFailurePopup { get; }
        /// <summary> ポップアップ「閉じる」ボタン押下 </summary>
        void OnClickCloseButtonOfSuccessCancelScoutPopup();
        int ID { get; }
        int Rank { get; }
        System.DateTime LastLoginTime { get; }
    }
}
