/*
 * Fills the player name into a popup's configured body text for friend applicant popups.
 */
using UI.Scripts.Interfaces.Popup.CommonPopup;

namespace UI.Scripts.Popup.CommonPopup
{
    /// <summary>
    /// フレンド申請者ポップアップのフォーマッター
    /// </summary>
    public class FriendApplicantPopupFormatter : CommonPopupFormatterBase
    {
        private string _playerName;

        private const string PLAYER_NAME_TAG = "{プレイヤー名}";

        public FriendApplicantPopupFormatter(string playerName)
        {
            _playerName = playerName;
        }
        
        public override string GetBodyText(PopupConfigs config)
        {
            // Every occurrence of the tag is replaced, and text without the tag comes back
            // unchanged.
            return config.BodyText.Replace(PLAYER_NAME_TAG, _playerName);
        }
    }
}
