/*
 * A card for a scout the player received from a guild. Accepting and rejecting each go from a
 * click, through a confirm stream and a popup-button method, to success or failure streams.
 * Accepting has a second confirm stream for accepting after withdrawing, and a separate failure
 * stream for member capacity.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildScoutCardViewModel
    {
        IGuildCardDataViewModel CardData { get; }

        /// <summary> ギルドカードをクリックしたときに詳細画面への遷移処理 </summary>
        void OnClickPlate();

        /// <summary> 受けるボタンを押した際のイベント </summary>
        void OnClickAcceptButton();

        /// <summary> 辞めるボタンを押した際のイベント </summary>
        void OnClickRejectButton();

        /// <summary>
        /// Either of these two confirm streams comes before OnClickAcceptPopupButton.
        /// </summary>
        IObservable<Unit> ShowConfirmAcceptPopup { get; }

        IObservable<Unit> ShowConfirmAcceptAfterWithdrawPopup { get; }

        /// <summary> スカウトを受けるポップアップ上の「受ける」ボタンを押した際のイベント </summary>
        void OnClickAcceptPopupButton(int popupID);

        IObservable<Unit> ShowSuccessPopup { get; }
        
        /// <summary> スカウト受けるポップアップが閉じた時の処理 </summary>
        void OnClickSuccessPopupButton();

        /// <summary>
        /// Capacity failure gets its own stream, apart from ShowAcceptFailurePopup.
        /// </summary>
        IObservable<Unit> ShowAcceptMemberCapacityFailurePopup { get; }

        IObservable<Unit> ShowAcceptFailurePopup { get; }

        /// <summary>
        /// Confirm step that comes before OnClickRejectPopupButton.
        /// </summary>
        IObservable<Unit> ShowConfirmRejectPopup { get; }

        IObservable<Unit> ShowRejectFailPopup { get; }

        /// <summary> リスト更新、アイコン再表示 </summary>
        void RefreshListsAndNoticeIcon();

        /// <summary> スカウトを辞めるポップアップ上の「辞める」ボタンを押した際のイベント </summary>
        void OnClickRejectPopupButton();

        IObservable<Unit> ShowRejectSuccessPopup { get; }
    }
}
