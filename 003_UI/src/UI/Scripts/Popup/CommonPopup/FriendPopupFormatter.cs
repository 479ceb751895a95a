/*
 * Fills a user name into friend popup text, choosing the template by the popup ID given at
 * construction rather than by the config's ID.
 */
using UI.Scripts.Interfaces.Popup.CommonPopup;

namespace UI.Scripts.Popup.CommonPopup
{
    /// <summary>
    /// フレンドポップアップのフォーマッター
    /// </summary>
    public class FriendPopupFormatter : CommonPopupFormatterBase
    {
        private string _userName;
        private int _popupID;

        private const int FRIEND_REQUEST_SUCCESS_POPUP_ID = 113;
        private const string FRIEND_REQUEST_SUCCESS_POPUP_TEXT = "<color=yellow>{0}</color>さんへの\nフレンド申請が成功しました！";
        private const string PLAYER_NAME_TAG                  = "{プレイヤー名}";

        public FriendPopupFormatter(int popupID,string userName)
        {
            _popupID = popupID;
            _userName = userName;
        }
        public override string GetBodyText(PopupConfigs config)
        {
            switch (_popupID)
            {
                // For the friend-request success popup, the configured body text is ignored and
                // the name is placed in yellow inside a fixed message.
                case FRIEND_REQUEST_SUCCESS_POPUP_ID:
                    return string.Format(FRIEND_REQUEST_SUCCESS_POPUP_TEXT, _userName);
                default:
                    // Every other popup has the name tag replaced in its configured text.
                    return config.BodyText.Replace(PLAYER_NAME_TAG, _userName);
            }
            
        }
    }
}
