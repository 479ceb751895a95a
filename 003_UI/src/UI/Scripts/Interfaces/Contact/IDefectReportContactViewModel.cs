/*
 * Declares the defect-report contact form: like the billing form, it has an AccountID and starting
 * picker indexes, but only for month, day and hour. Sending takes a reply ToggleGroup and those
 * three PickerScrollRect components.
 */
using Picker;
using UnityEngine.UI;

namespace UI.Scripts.Interfaces.Contact
{
    public interface IDefectReportContactViewModel
    {
        /// アカウントID
        int AccountID { get; }
        /// 初期から表示するアイテムの月
        int InitialPositionItemIndexMonth { get; }
        /// 初期から表示するアイテムの日
        int InitialPositionItemIndexDay { get; }
        /// 初期から表示するアイテムの時
        int InitialPositionItemIndexHour { get; }
        
        // 閉じるボタンを押した時
        void OnClickCloseButton();
        // 送信ボタンを押した時
        void OnClickSendingButton(
            ToggleGroup replyToggleGroup,
            PickerScrollRect month,
            PickerScrollRect day,
            PickerScrollRect hoour);
    }
}
