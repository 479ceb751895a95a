/*
 * Renders a chat entry posted by another user: either a text message or a stamp, with a name, an
 * avatar and the elapsed time, plus a pop-up group of buttons for the player page and a private
 * chat. Bind stores the view model and list type, picks the message or stamp node, and starts
 * asynchronous loads of the stamp and avatar sprites. It also wires the view model's streams and
 * the button clicks, all ended with this component through AddTo. The button group starts hidden;
 * the view model's display stream toggles it, and its hide stream or either button closes it. A
 * click on the entry calls a different view-model action for guild or user chat, and does nothing
 * in the scene named InGame.
 */
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Common
{
    public class ChatInformationOpponentView : MonoBehaviour
    {
        [SerializeField] private Image _battleCharacterThumbnail;
        [SerializeField] private Image _generalThumbnail;
        [SerializeField] private Text _userNameText;

        [SerializeField] private GameObject _otherUserGroupNode;
        [SerializeField] private Button _playerPageButton;
        [SerializeField] private Button _privateChatButton;

        [SerializeField] private GameObject _chatGroupNode;
        [SerializeField] private Text _chatText;
        [SerializeField] private Text _chatElapsedTimeText;

        [SerializeField] private GameObject _stampGroupNode;
        [SerializeField] private Image _stampImage;
        [SerializeField] private Text _stampElapsedTimeText;

        [SerializeField] private InputActionEventTrigger _inputActionEventTrigger;

        private ChatMessageType _messageType;
        private ChatListPartsType _chatListPartsType;

        private IChatInformationOpponentViewModel _viewModel;

        /// <summary>
        /// チャット情報（相手Ver）の初期化
        /// </summary>
        /// <param name="chatPartsType">ギルドチャットかプライベートチャットか判定するenum</param>
        /// <param name="viewModel">チャット情報（相手Ver）に渡すViewModelインターフェイス</param>
        public void Bind(ChatListPartsType chatPartsType, IChatInformationOpponentViewModel viewModel)
        {
            // タップ時処理のためにViewModelを保存
            _viewModel = viewModel;
            _chatListPartsType = chatPartsType;

            // A message type other than MESSAGE or STAMP leaves both nodes as they were, while the
            // rest of Bind still runs.
            _messageType = viewModel.MessageType;

            // チャット情報の設定、スタンプ情報の設定(List, Sprite)
            switch (_messageType)
            {
                case ChatMessageType.MESSAGE:
                    _chatGroupNode.SetActive(true);
                    _stampGroupNode.SetActive(false);
                    break;

                case ChatMessageType.STAMP:
                    _chatGroupNode.SetActive(false);
                    _stampGroupNode.SetActive(true);
                    StampLoader.Load(viewModel.StampID).Subscribe(sprite =>
                    {
                        // Spriteを適応
                        _stampImage.sprite = sprite;

                        // The stamp image is turned on only once its sprite has loaded; until then
                        // it keeps whatever state the prefab gave it.
                        _stampImage.gameObject.SetActive(true);
                    }).AddTo(this);
                    break;
            }

            // ユーザー名の取得・適用
            _userNameText.text = viewModel.UserName;

            UserThumbnailCommonLoader.Load(viewModel.GeneralThumbnail).Subscribe(sprite =>
            {
                // Spriteを適応
                _generalThumbnail.sprite = sprite;

                // The same holds for the avatar thumbnail: it becomes visible only when the loaded
                // sprite arrives.
                _generalThumbnail.gameObject.SetActive(true);
            }).AddTo(this);

            // チャットテキストの取得・適用
            _chatText.text = viewModel.Message;

            // チャット送信からの経過時間の取得・適用
            _chatElapsedTimeText.text = viewModel.ElapsedTimeText;
            // Both time texts are filled whatever the message type, since only the active group
            // can be seen.
            _stampElapsedTimeText.text = viewModel.ElapsedTimeText;

            // The group starts hidden, so the view model's display stream is what first reveals
            // it.
            _otherUserGroupNode.SetActive(false);

            // サムネイルタップ時
            viewModel.IsDisplayOtherUserGroupObservable.Subscribe(_ => SwitchDisplayOtherUserButtonGroup()).AddTo(this);

            // 他のPartsがnullがタップされた時
            viewModel.HideOtherUserButtonGroupObservable.Subscribe(_ => HideOtherUserButtonGroup()).AddTo(this);

            // ユーザー画面を開くボタン
            _playerPageButton.OnClickAsObservable().Subscribe(_ => OnClickOtherUserButtonGroup(true)).AddTo(this);

            // プライベートチャットを開くボタン
            _privateChatButton.OnClickAsObservable().Subscribe(_ => OnClickOtherUserButtonGroup(false)).AddTo(this);

            // イベントトリガーBindでInputActionの操作を検知してイベントトリガー
            _inputActionEventTrigger.OnInputActionAsObservable()
                .Where(action => action == InputActionType.Click)
                .Subscribe(_ =>
                {
                    // InGame内でならユーザの情報へ飛ばない
                    if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "InGame")
                    {
                        // Scene names are compared exactly, so only a scene called InGame blocks
                        // the click.
                        return;
                    }
                    
                    // ギルドチャットならサムネイルタップでもサムネイルをプライベートチャットに送る
                    if (_chatListPartsType == ChatListPartsType.GUILD)
                    {
                        // The two checks are separate ifs; for any other list type the click
                        // reaches neither view-model call.
                        viewModel.OnClickUserThumbnail(); // プライベートチャットViewModel作成
                    }

                    // プライベートチャットならサムネイルタップでユーザ情報表示
                    if (_chatListPartsType == ChatListPartsType.USER)
                    {
                        viewModel.OnClickPlayerPageButton();
                    }
                }).AddTo(this);
        }


        /// <summary>
        /// ユーザの情報 OnOFF
        /// </summary>
        public void SwitchDisplayOtherUserButtonGroup()
        {
            // Each emission flips visibility, so two emissions in a row end hidden; the sorting
            // override is applied again whenever the group becomes visible.
            _otherUserGroupNode.SetActive(!_otherUserGroupNode.activeSelf);
            if (_otherUserGroupNode.activeSelf)
            {
                OverrideSorting();
            }
        }
        
        private void Awake()
        {
            OverrideSorting();
        }
        
        private void OverrideSorting()
        {
            var canvas = _otherUserGroupNode.GetComponent<Canvas>();
            // Does nothing when the group has no Canvas; otherwise it turns overrideSorting on, so
            // the group uses its own sorting order instead of its parent canvas's.
            if (canvas != null && !canvas.overrideSorting)
            {
                canvas.overrideSorting = true;
            }
        }

        /// <summary>
        /// ユーザの情報を表示OFF
        /// </summary>
        private void HideOtherUserButtonGroup()
        {
            if (_otherUserGroupNode.activeSelf)
            {
                _otherUserGroupNode.SetActive(false);
            }
        }

        /// <summary>
        /// ユーザ情報のボタンを押す
        /// </summary>
        /// <param name="isPlayerPageButtonClicked"></param>
        private void OnClickOtherUserButtonGroup(bool isPlayerPageButtonClicked)
        {
            // The group closes before the view model is called, whichever button was pressed.
            _otherUserGroupNode.SetActive(false);

            if (isPlayerPageButtonClicked)
            {
                _viewModel.OnClickPlayerPageButton();
            }
            else
            {
                _viewModel.OnClickPrivateChatButton();
            }
        }
    }
}
