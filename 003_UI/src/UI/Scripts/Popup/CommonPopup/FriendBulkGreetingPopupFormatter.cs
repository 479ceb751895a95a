/*
 * Builds the body text for the bulk greeting send and receive popups, without using the configured
 * body text. The popup ID in the config picks one of four fixed templates, and the count tag in
 * that template is filled from the first constructor argument.
 */
using UI.Scripts.Interfaces.Popup.CommonPopup;

namespace UI.Scripts.Popup.CommonPopup
{
    /// <summary>
    /// 挨拶メールポップアップのフォーマッター
    /// </summary>
    public class FriendBulkGreetingPopupFormatter : CommonPopupFormatterBase
    {
        //挨拶ID
        private const int    GREETING = 1;

    
        private int _recoverAp;
        private int _nowAP;
        private int _newAP;
       
        /// <summary>
        /// Public so that callers can open the matching popup with the same IDs this formatter
        /// recognises.
        /// </summary>
        public const  int    SUCCESS_BULK_SEND_GREETING_POPUP_ID    = 108;
        const string BODY_POPUP_GREETING_SUCCES_SEND = "<color=yellow>{送信した人数(数値)}</color>"+"人に挨拶を一括送信しました。";

        public const  int    FAILED_BULK_SEND_GREETING_POPUP_ID     = 109;
        const string BODY_POPUP_GREETING_FAILD_SEND = "挨拶の送信ができなかったプレイヤーがいます。\n<color=yellow>{送信した人数(数値)}</color>"+"人に挨拶を送信しました。";

        public const  int    SUCCESS_BULK_RECEIVE_GREETING_POPUP_ID = 110;
        const string BODY_POPUP_GREETING_SUCCES_RECEIVE = "<color=yellow>{送信した人数(数値)}</color>"+"人からの挨拶を一括受け取りしました。";

        public const  int    FAILED_BULK_RECEIVE_GREETING_POPUP_ID  = 111;
        const string BODY_POPUP_GREETING_FAILD_RECEIVE = "一部の挨拶を受け取ることができませんでした。\n<color=yellow>{送信した人数(数値)}</color>"+"人からの挨拶を受け取りました。";
        
        private const string SEND_COUNT_TAG = "{送信した人数(数値)}";

        public FriendBulkGreetingPopupFormatter(int recoverAP, int nowAP, int newAP)
        {
            _recoverAp = recoverAP;
            _nowAP = nowAP;
            _newAP = newAP;
        }

        public override string GetBodyText(PopupConfigs config)
        {
            // An ID outside the four cases leaves this empty, so the result is an empty string.
            var bodyText = string.Empty;
            
            switch (config.Id)
            {
                case SUCCESS_BULK_SEND_GREETING_POPUP_ID:
                    bodyText = BODY_POPUP_GREETING_SUCCES_SEND;
                    break;
                case FAILED_BULK_SEND_GREETING_POPUP_ID:
                    bodyText = BODY_POPUP_GREETING_FAILD_SEND;
                    break;
                case SUCCESS_BULK_RECEIVE_GREETING_POPUP_ID:
                    bodyText = BODY_POPUP_GREETING_SUCCES_RECEIVE;
                    break;
                case FAILED_BULK_RECEIVE_GREETING_POPUP_ID:
                    bodyText = BODY_POPUP_GREETING_FAILD_RECEIVE;
                    break;
            }
            
            // For example, ID 108 with a first argument of 5 gives a yellow 5 followed by the
            // sentence for greetings sent.
            bodyText = bodyText
                .Replace(
                    SEND_COUNT_TAG,
                    _recoverAp.ToString()
                );
            return bodyText;
        }
    }
}
