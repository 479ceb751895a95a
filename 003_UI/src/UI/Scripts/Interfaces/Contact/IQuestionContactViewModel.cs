/*
 * Declares the question contact form: an AccountID, a close handler, and a send handler taking the
 * reply as a string.
 */
namespace UI.Scripts.Interfaces.Contact
{
    public interface IQuestionContactViewModel
    {
        /// アカウントID
        int AccountID { get; }
        
        // 閉じるボタンを押した時
        void OnClickCloseButton();
        // 送信ボタンを押した時
        void OnClickSendingButton(string selectedReply);
    }
}
