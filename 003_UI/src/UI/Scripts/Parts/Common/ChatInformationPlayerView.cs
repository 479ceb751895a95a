/*
 * Shows one of the user's own chat posts: a name, an avatar loaded asynchronously by ID, and
 * either the message text or a stamp, each with its elapsed-time text. Bind reads the message type
 * once, turns on the matching group and hides the other. Both sprite loads are tied to this
 * component's life through AddTo.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Common
{
    public class ChatInformationPlayerView : MonoBehaviour
    {
        [SerializeField] private Image _battleCharacterThumbnail; //ボスキャラかなんか(今回は使いみちがない）
        [SerializeField] private Image _generalThumbnail;
        [SerializeField] private Text _userNameText;

        [SerializeField] private GameObject _chatGroupNode;
        [SerializeField] private Text _chatText;
        [SerializeField] private Text _chatElapsedTimeText;

        [SerializeField] private GameObject _stampGroupNode;
        [SerializeField] private Image _stampImage;
        [SerializeField] private Text _stampElapsedTimeText;

        /// <summary>
        /// 送信メッセージの種類を表すenum
        /// </summary>
        private ChatMessageType _chatMessageType;

        /// <summary>
        /// チャット情報（自分）の初期化
        /// </summary>
        /// <param name="viewModel"></param>
        public void Bind(IChatInformationPlayerViewModel viewModel)
        {
            _chatMessageType = viewModel.ChatMessageType;

            // ユーザーアイコンの取得・適用
            UserThumbnailCommonLoader.Load(viewModel.GeneralThumbnailID).Subscribe(sprite =>
            {
                // Spriteを適応
                _generalThumbnail.sprite = sprite;
                _generalThumbnail.gameObject.SetActive(true);
            }).AddTo(this);


            // ユーザー名の取得・適用
            _userNameText.text = viewModel.UserName;

            // A type other than MESSAGE or STAMP turns on neither group and sets no text beyond
            // the name.
            switch (_chatMessageType)
            {
                case ChatMessageType.MESSAGE:
                    _chatGroupNode.SetActive(true);
                    _stampGroupNode.SetActive(false);

                    // Only the text group's fields are written here, so the stamp elapsed-time
                    // text keeps its old value.
                    _chatText.text = viewModel.ChatText;
                    _chatElapsedTimeText.text = viewModel.ElapsedTimeText;
                    break;

                case ChatMessageType.STAMP:
                    _chatGroupNode.SetActive(false);
                    _stampGroupNode.SetActive(true);

                    StampLoader.Load(viewModel.StampID).Subscribe(sprite =>
                    {
                        // Spriteを適応
                        _stampImage.sprite = sprite;
                    }).AddTo(this);
                    // Unlike the avatar, the stamp image is turned on at once, before its sprite
                    // arrives.
                    _stampImage.gameObject.SetActive(true);

                    _stampElapsedTimeText.text = viewModel.ElapsedTimeText;
                    break;
            }
        }
    }
}
