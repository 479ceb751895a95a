/*
 * Shows one guild member as a card and lets the viewer hand the guild master role to that member.
 * Bind only stores the view model in a ReactiveProperty, and Start subscribes to it, so Initialize
 * runs once Start has run and a non-null model is set, in either order. Initialize fills the name,
 * rank and last-login text, shows the icon for the member's post, and wires the card button and
 * the delegation button. A delegation passes through a confirm popup, a view-model call, and a
 * success or failure popup raised by the view model's streams. Closing the result popup closes
 * every popup, and success also routes to MyGuildTransition.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Guild;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Parts.CommonPopup;

namespace UI.Scripts.Parts.Guild
{
    /// <summary>
    /// マスター委譲権限表示Card
    /// </summary>
    public class MasterDelegationCardView : MonoBehaviour
    {
        /// <summary>
        /// Popup IDs for the confirm, success and failure popups; the formats below fill {0} with
        /// the member's name.
        /// </summary>
        private const int CONFIRM_MASTER_DELEGATION_POPUP_ID = 189;
        private const int SUCCESS_MASTER_DELEGATION_POPUP_ID = 190;
        private const int FAILURE_MASTER_DELEGATION_POPUP_ID = 191;
        private const string CONFIRM_MASTER_DELEGATION_TEXT_FORMAT = "{0}　さんに\nギルドマスターを委譲しますか？";
        private const string SUCCESS_MASTER_DELEGATION_TEXT_FORMAT = "{0}　さんに\nギルドマスターを委譲しました。";
        private const string FAILURE_MASTER_DELEGATION_TEXT_FORMAT = "{0}　さんが\nギルドから脱退しているため、\nギルドマスターを委譲することができませんでした。";
        
        
        [SerializeField, Tooltip("ユーザアイコン")]
        private Image _userIconImage = null;
        [SerializeField, Tooltip("マスターエンブレム")]
        private Image _guildMasterIconImage = null;
        [SerializeField, Tooltip("サブマスターアイコン")]
        private Image _subMasterIconImage = null;
        [SerializeField, Tooltip("ギルドメンバーアイコン")]
        private Image _generalIconImage = null;
        [SerializeField, Tooltip("ユーザー名")]
        private Text _userNameText = null;
        [SerializeField, Tooltip("ユーザーランク")]
        private Text _userRankText = null;
        [SerializeField, Tooltip("最終ログイン")]
        private Text _lastLoginText = null;
        [SerializeField, Tooltip("マスター委譲ボタン")]
        private Button _masterDelegationButton = null;
        [SerializeField, Header("ボタンイベントの対象オブジェクト")]
        private Button _buttonObject = null;
        
        /// <summary>
        /// Holds the bound view model; a ReactiveProperty hands its current value to a new
        /// subscriber, so a Bind that comes before Start is not lost.
        /// </summary>
        private readonly ReactiveProperty<IMasterDelegationCardViewModel> _viewModel = new ReactiveProperty<IMasterDelegationCardViewModel>();
        
        private void Start()
        {
            // Null is filtered out because the property starts empty, and each change to a new
            // non-null value runs Initialize again.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
        
        public void Bind(IMasterDelegationCardViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }
        
        /// <summary>
        /// Viewの初期化を行う関数
        /// BindをしないとViewに表示する情報が無いので、Startではない関数で実行している
        /// </summary>
        /// <param name="viewModel">セットのタイミングでNOT NULLになるので、NOT NULL判定はしていない関数内では判定していない</param>
        private void Initialize(IMasterDelegationCardViewModel viewModel)
        {
            _userNameText.text = viewModel.UserData.Name;
            _userRankText.text = viewModel.UserData.Rank.ToString();
            // The current master cannot be picked: Post == Master makes the button
            // non-interactable, and every other post leaves it enabled.
            _masterDelegationButton.interactable = viewModel.UserData.Post != GuildPost.Master;
                    
            LoadImages(viewModel);
                    
            viewModel.UserData.LastLoginTimeSpan
                .Subscribe(time =>
                {
                    LoginDate.SetLastLoginText(time, _lastLoginText);
                }).AddTo(this);
                    
            // ボタンクリックイベント
            _buttonObject.OnClickAsObservable().Subscribe(_ =>
            {
                // 個人情報ポップアップ
                viewModel.UserData.OnClick();
            }).AddTo(this);
            _masterDelegationButton.OnClickAsObservable().Subscribe(_ =>
            {
                // 委譲確認ポップアップ
                ShowConfirmDelegationPopup(viewModel);
            }).AddTo(this);
            
            // 委譲結果ポップアップ
            SubscribeDelegationResultPopup(viewModel);
        }
        
        /// <summary>
        /// 必要な表示画像を読み込む関数
        /// </summary>
        /// <param name="viewModel">ユーザー情報が入ったViewModel</param>
        private void LoadImages(IMasterDelegationCardViewModel viewModel)
        {
            // ユーザーアイコン
            UserThumbnailCommonLoader.Load(viewModel.UserData.IconResourceID)
                .Subscribe(sprite =>
                {
                    _userIconImage.sprite = sprite;
                    _userIconImage.gameObject.SetActive(true);
                }).AddTo(this);
                   
            // ギルド役職アイコンの読み込み
            SetGuildPostIcon(viewModel.UserData.Post);
        }
        
        /// <summary>
        /// ユーザのギルドでの役職アイコンをセットする
        /// </summary>
        /// <param name="post">ユーザギルドでの役職情報</param>
        private void SetGuildPostIcon(GuildPost post)
        {
            // ユーザの役職アイコンだけを表示するフラグ決定
            var isSubMasterIcon = post == GuildPost.SubMaster;
            // Exactly one flag is true when post is SubMaster, Master or General; for any other
            // value all three images are hidden.
            var isMasterIcon = post == GuildPost.Master;
            var isGeneralIcon = post == GuildPost.General;
            
            // アイコンの表示オン・オフ
            _guildMasterIconImage.gameObject.SetActive(isMasterIcon);
            _subMasterIconImage.gameObject.SetActive(isSubMasterIcon);
            // Visibility is set before the sprite load completes, so a shown icon keeps its prefab
            // sprite until the loaded one arrives.
            _generalIconImage.gameObject.SetActive(isGeneralIcon);

            // サブマスター
            if (isSubMasterIcon)
            {
                // サブマスターアイコンの読み込み
                CommonIconLoader.LoadGuildPostIconImage(post)
                    .Subscribe(sprite => { _subMasterIconImage.sprite = sprite; }).AddTo(this);
            }
            // マスター
            else if(isMasterIcon)
            {
                // マスターアイコンの読み込み
                CommonIconLoader.LoadGuildPostIconImage(GuildPost.Master)
                    .Subscribe(sprite => { _guildMasterIconImage.sprite = sprite; }).AddTo(this);
            }
            else
            {
                // ギルドメンバーアイコンの読み込み
                CommonIconLoader.LoadGuildPostIconImage(GuildPost.General)
                    .Subscribe(sprite => { _generalIconImage.sprite = sprite; }).AddTo(this);
            }
        }
        
        /// <summary>
        /// 委譲用の確認ポップアップを表示する関数
        /// </summary>
        /// <param name="viewModel">ユーザ情報が入ったViewModel</param>
        private void ShowConfirmDelegationPopup(IMasterDelegationCardViewModel viewModel)
        {
            // ポップアップのトランジション取得
            var popupController = PopupController.Instance;
            // The body text and the Button1 sound are set on the transition config before the
            // select stream is subscribed.
            var confirmDelegationPopupTransition = popupController.GetCommonPopupTransition(CONFIRM_MASTER_DELEGATION_POPUP_ID);
			
            confirmDelegationPopupTransition.Config.BodyText = string.Format(CONFIRM_MASTER_DELEGATION_TEXT_FORMAT, viewModel.UserData.Name); 
            // Button1's sound is cleared here; ShowDelegationResultPopup plays a sound through
            // SoundPlayer when a result popup is shown.
            confirmDelegationPopupTransition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().ClearSound();
            popupController.ObservableCommonPopupSelectButton(CONFIRM_MASTER_DELEGATION_POPUP_ID)
                .Subscribe(selectType =>
                {
                    // Any choice but Button1 closes only this popup. On Button1 the confirm popup
                    // is left open and the success or failure popup opens above it.
                    if (selectType != SelectType.Button1)
                    {
                        // Close() is an enumerator, so it is run with StartCoroutine on this
                        // MonoBehaviour.
                        StartCoroutine(popupController.Close());
                        return;
                    }
                    
                    viewModel.OnClickMasterDelegation();
                }).AddTo(this);
        }

        /// <summary>
        /// 委譲用の結果ポップアップの表示してその後の処理を購読する関数
        /// </summary>
        /// <param name="viewModel">ユーザ情報が入ったViewModel</param>
        private void SubscribeDelegationResultPopup(IMasterDelegationCardViewModel viewModel)
        {
            // Both streams only signal; the emitted value is ignored, and the name is read from
            // UserData at the moment the stream fires.
            viewModel.ShowSuccessDelegationPopup
                .Subscribe(_ =>
                {
                    ShowDelegationResultPopup(true, viewModel.UserData.Name);
                }).AddTo(this);
            
            viewModel.ShowFailureDelegationPopup
                .Subscribe(_ =>
                {
                    ShowDelegationResultPopup(false, viewModel.UserData.Name);
                }).AddTo(this);
        }

        /// <summary>
        /// 委譲結果ポップアップを表示する関数
        /// </summary>
        /// <param name="success">成功したか否かのフラグ</param>
        /// <param name="userName">ユーザーの名前</param>
        private void ShowDelegationResultPopup(bool success, string userName)
        {
            // Example: success true picks popup 190, the success format and CommonSE2; false picks
            // 191, the failure format and CommonSE0.
            var popupID = success ? SUCCESS_MASTER_DELEGATION_POPUP_ID : FAILURE_MASTER_DELEGATION_POPUP_ID;  // フラグによって、マスター委譲成功時と失敗時の切り分け
            var format = success ? SUCCESS_MASTER_DELEGATION_TEXT_FORMAT : FAILURE_MASTER_DELEGATION_TEXT_FORMAT;  // フラグによって、マスター委譲成功時と失敗時の切り分け
            var soundType = success ? CommonSoundType.CommonSE2 : CommonSoundType.CommonSE0;  // フラグによって、マスター委譲成功時と失敗時の切り分け
            
            // The sound plays while the result popup is being set up, before the user presses
            // anything.
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(soundType);
            
            // ポップアップのトランジション取得
            var popupController = PopupController.Instance;
            var popupTransition = popupController.GetCommonPopupTransition(popupID);
            // Button1 of either result popup is set to CommonSE2, whichever sound played when it
            // opened.
            popupTransition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2);
            popupTransition.Config.BodyText = string.Format(format, userName);  // フラグにより文言を"委譲しました"or"委譲できませんでした"にする
            popupController.ObservableCommonPopupSelectButton(popupID)
                .Subscribe(selectType =>
                {
                    // 全て（ギルド画面以下のページに戻る）
                    popupController.CloseAllStartAsCoroutine();
                    // Any button closes every popup, and only on success is the page then changed
                    // to MyGuildTransition through PageRouter.
                    if (success)
                    {
                        PopupController.Instance.CloseAllStartAsCoroutine();
                        PageRouter.Instance.DoTransition<MyGuildTransition>();
                    }
                }).AddTo(this);
        }
    }
}
