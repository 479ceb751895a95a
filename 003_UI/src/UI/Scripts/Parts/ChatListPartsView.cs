using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Chat;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// One chat list entry, switching its layout between a user chat and a guild chat.
    /// </summary>
    public class ChatListPartsView : MonoBehaviour
    {
        #region Const

        const string SEND_STAMP_MESSAGE = "スタンプを送信しました。";

        /// <summary> チャットのテキスト量表記最大値</summary>
        const int MAX_CHAT_TEXT_CHARACTER_COUNT = 30;

        #endregion Const


        #region Inspector

        [SerializeField] GameObject _userChatGroupNode;

        [SerializeField] GameObject _guildChatGroupNode;

        /// <summary>
        /// キャラクターサムネ
        /// </summary>
        [SerializeField]
        Image _battleCharacterThumbnail;

        [SerializeField]
        Image _generalThumbnail;

        [SerializeField] Image _userCommonGuildIcon;

        [SerializeField]
        Text _userNameText;

        [SerializeField]
        Image _guildIcon;

        [SerializeField] Image _guildCommonGuildIcon;


        [SerializeField]
        Image _unreadIcon;

        [SerializeField]
        Text _guildNameText;

        [SerializeField]
        Text _chatText;

        [SerializeField]
        Text _chatElapsedTimeText;

        [SerializeField]
        InputActionEventTrigger _inputActionEventTrigger;

        #endregion Inspector


        #region Public Method

        public void Bind(IChatListPartsViewModel viewModel)
        {
            //ユーザーかギルドかの切り替え
            switch (viewModel.ChatPartsType)
            {
                // Any other type leaves both groups in their current state.
                case ChatListPartsType.USER:
                    _userChatGroupNode.gameObject.SetActive(true);
                    _guildChatGroupNode.gameObject.SetActive(false);
                    break;
                case ChatListPartsType.GUILD:
                    _userChatGroupNode.gameObject.SetActive(false);
                    _guildChatGroupNode.gameObject.SetActive(true);
                    break;
            }

            //一般ユーザーの画像サムネイル
            UserThumbnailCommonLoader.Load(viewModel.GeneralThumbnailID)
                .Subscribe(sprite =>
                {
                    _generalThumbnail.sprite = sprite;
                    _generalThumbnail.gameObject.SetActive(true);
                })
                .AddTo(this);

            //ユーザー名
            _userNameText.text = viewModel.UserName;

            //ギルドのアイコン
            GuildIconLoader.LoadGuildIconImage(viewModel.GuildIconResourceID)
                .Subscribe(sprite =>
                {
                    _guildIcon.sprite = sprite;
                    _guildIcon.gameObject.SetActive(true);
                })
                .AddTo(this);

            //未読マーク
            Observable
                .Return(viewModel.IsRead)
                .Where(isRead => !isRead)
                .SelectMany(_ => CommonIconLoader.LoadUnreadIconImage())
                .Subscribe(sprite =>
                {
                    _unreadIcon.sprite = sprite;
                    _unreadIcon.gameObject.SetActive(true);
                })
                .AddTo(this);

            //各種アイコンの表示の切り替え
            switch (viewModel.ChatPartsType)
            {
                // Only the icon matching the chat type is shown; the other one is hidden so a
                // reused entry does not keep the earlier one.
                case ChatListPartsType.USER:
                    CommonIconLoader.LoadPersonalIconImage().Subscribe(sprite =>
                    {
                        _userCommonGuildIcon.sprite = sprite;
                        _userCommonGuildIcon.gameObject.SetActive(true);
                    }).AddTo(this);
                    _guildCommonGuildIcon.gameObject.SetActive(false);
                    break;

                case ChatListPartsType.GUILD:
                    CommonIconLoader.LoadGuildNameIcon().Subscribe(sprite =>
                    {
                        _guildCommonGuildIcon.sprite = sprite;
                        _guildCommonGuildIcon.gameObject.SetActive(true);
                    }).AddTo(this);
                    _userCommonGuildIcon.gameObject.SetActive(false);
                    break;
            }

            //ギルド所属名
            _guildNameText.text = viewModel.GuildName;

            //チャット
            SetChatText(viewModel.DisplayChatText);

            //チャット時間
            _chatElapsedTimeText.text = viewModel.ChatElapsedTimeText;

            //タップ
            _inputActionEventTrigger
                .OnInputActionAsObservable(InputActionCondition.UI_COMMON)
                .Where(inputActionType => inputActionType == InputActionType.Click)
                .Subscribe(_ => { viewModel.OnClickChatPartsEvent(); })
                .AddTo(this);
        }

        #endregion Public Method


        #region Private Method

        void SetChatText(string text)
        {
            // An empty or null text is shown as a sent stamp notice instead of blank.
            if (string.IsNullOrEmpty(text))
            {
                _chatText.text = SEND_STAMP_MESSAGE;
                return;
            }

            // For example, a 45-character text shows its first 30 characters followed by "...", 33
            // characters in all.
            _chatText.text = text.Length > MAX_CHAT_TEXT_CHARACTER_COUNT
                ? text.Substring(0, MAX_CHAT_TEXT_CHARACTER_COUNT) + "..."
                : text;
        }

        #endregion Private Method
    }
}
