/*
 * Declares the billing-currency contact form. It supplies an AccountID, a PlatformType and
 * starting indexes for the month, day, hour and minute pickers, and two observables carry the
 * empty-order-number warning and the PlatformType for the order-number help popup. The send
 * handler takes the order number string and the four PickerScrollRect components themselves rather
 * than picked values.
 */
using Picker;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Interfaces.Contact
{
    public interface IBillingCurrencyContactViewModel
    {
        /// アカウントID
        int AccountID { get; }
        /// 初期から表示するアイテムの月
        int InitialPositionItemIndexMonth { get; }
        /// 初期から表示するアイテムの日
        int InitialPositionItemIndexDay { get; }
        /// 初期から表示するアイテムの時
        int InitialPositionItemIndexHour { get; }
        /// 初期から表示するアイテムの分
        int InitialPositionItemIndexMinute { get; }
        /// プラットフォームの種別
        PlatformType PlatformType { get; }
        
        // 注文番号が未入力の時の警告
        IObservable<Unit> RequestWarningEmptyOrderNumber { get; }
        // 注文番号の取得方法説明画面へ遷移
        IObservable<PlatformType> ShowQuestionOrderNumberPopup { get; }
        
        // 注文番号ボタン （いつ払った or クーポンコードで払った）
        void OnClickQuestionOrderNumberButton();
        // 閉じるボタンを押した時
        void OnClickCloseButton();

        // 送信ボタンを押した時
        void OnClickSendingButton(
            string orderNumber,
            PickerScrollRect month,
            PickerScrollRect day,
            PickerScrollRect hoour,
            PickerScrollRect minute);
    }
}
