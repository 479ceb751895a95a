/*
 * Shows one pending guild join request as a card and drives the approve and reject popups for it.
 * Bind fills the card from the view model, forwards the approve and reject clicks to it, and
 * subscribes to its Show streams. When one of those streams fires, a common popup is opened by ID
 * through PopupController, with the applicant's name formatted into the body text where this class
 * has a format. The button chosen in that popup then leads to a further view-model call, or to
 * closing popups and refreshing a page. Every subscription is tied to this GameObject's lifetime
 * with AddTo, so destroying the card ends them.
 */
using UniRx;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.UIEnum;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Parts.CommonPopup;

namespace UI.Scripts.Parts.Guild
{
    /// <summary>
    /// Nothing in this class sets up the card until Bind is called; it is what fills the display
    /// and wires every event.
    /// </summary>
    public class JoinRequestManagementCardView : MonoBehaviour
    {
        /// <summary>
        /// IDs handed to PopupController to pick the common popup to open and configure;
        /// POPUP_ENTRY_DOES_NOT_EXIST_FAILURE is used by both the approval-failure and the
        /// rejection-failure paths.
        /// </summary>
        private const int POPUP_CONFIRM_APPROVAL = 167;  // 入会申請承認時の確認ポップアップ
        private const int POPUP_APPROVAL_SUCCESS = 168;  // 入会申請承認成功時のポップアップ
        private const int POPUP_APPROVAL_MEMBER_CAPACITY_FAILURE = 169;  // 入会申請承認失敗時のポップアップ
        private const int POPUP_ENTRY_DOES_NOT_EXIST_FAILURE = 170;  // エントリーが存在しなかった場合のポップアップ
        private const int POPUP_CONFIRM_REJECT = 171;  // 入会申請却下時の確認ポップアップ
        private const int POPUP_REJECT_SUCCESS = 172;  // 申請却下成功時のポップアップ
        
        /// <summary>
        /// Body text formats for string.Format, where {0} becomes the applicant's name; the
        /// entry-not-found and reject-success popups have no format and get no body text from this
        /// class.
        /// </summary>
        private const string POPUP_CONFIRM_APPROVAL_BODY_FORMAT = "{0}　さんの\nギルド加入申請を承認します。\n本当によろしいでしょうか？";  // 入会申請承認時の確認ポップアップのボディテキスト{0}には名前が入る
        private const string POPUP_APPROVAL_SUCCESS_BODY_FORMAT = "{0}　さんが\nギルドに加入しました！";  // 入会申請承認成功時のポップアップのボディテキスト{0}には名前が入る
        private const string POPUP_APPROVAL_MEMBER_CAPACITY_FAILURE_BODY_FORMAT = "ギルド所属可能数が上限に達しているため\n{0}　さんの申請を\n承認することができません。"; // 入会申請承認失敗時のポップアップのボディテキスト{0}には名前が入る
        private const string POPUP_CONFIRM_REJECT_BODY_FORMAT = "{0}　さんの\nギルド申請を却下します。\n本当によろしいでしょうか？";  // 入会申請却下時の確認ポップアップのボディテキスト{0}には名前が入る
        
        
        /// <summary>
        /// Inspector references that must all be assigned in the prefab, because Bind and the popup
        /// handlers use each of them without null checks.
        /// </summary>
        [SerializeField, Header("ユーザーサムネイル")]
        private Image _userIconImage = null;
        [SerializeField, Header("エンブレム")]
        private Image _guildPostIconImage = null;
        [SerializeField, Header("ユーザー名")]
        private Text _userNameText = null;
        [SerializeField, Header("ユーザーランク")]
        private Text _userRankText = null;
        [SerializeField, Header("最終ログイン")]
        private Text _lastLoginText = null;
        [SerializeField, Header("承認ボタン")]
        private Button _approvalButton = null;
        [SerializeField, Header("却下ボタン")]
        private Button _rejectionButton = null;
        [SerializeField, Header("ボタンイベントの対象オブジェクト")]
        private Button _buttonObject = null;

        /// <summary>
        /// ボタンイベントの登録
        /// </summary>
        /// <param name="viewModel"></param> ViewModel
        public void Bind(IJoinRequestManagementCardViewModel viewModel)
        {
            // The thumbnail loads asynchronously, and the image object is only activated once a
            // sprite arrives, so the icon can appear after the rest of the card.
            UserThumbnailCommonLoader.Load(viewModel.GuildCardUserDataViewModel.IconResourceID)
                .Subscribe(sprite =>
                {
                    _userIconImage.sprite = sprite;
                    _userIconImage.gameObject.SetActive(true);
                }).AddTo(this);
            // The post icon is always loaded for GuildPost.General, whatever the view model holds.
            CommonIconLoader.LoadGuildPostIconImage(GuildPost.General)
                .Subscribe(sprite =>
                {
                    _guildPostIconImage.sprite = sprite;
                    _guildPostIconImage.gameObject.SetActive(true);
                }).AddTo(this);
            
            _userNameText.text = viewModel.GuildCardUserDataViewModel.Name;
            _userRankText.text = viewModel.GuildCardUserDataViewModel.Rank.ToString();
            // LastLoginTimeSpan is a stream, so each new value rewrites the last-login label
            // through LoginDate.SetLastLoginText and the text can change after Bind returns.
            viewModel.GuildCardUserDataViewModel.LastLoginTimeSpan
                .Subscribe(time =>
                {
                    LoginDate.SetLastLoginText(time, _lastLoginText);
                }).AddTo(this);
            
            // The card-wide button forwards to GuildCardUserDataViewModel.OnClick; the approve and
            // reject buttons are wired separately in SubscribeButton.
            _buttonObject.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.GuildCardUserDataViewModel.OnClick();
            }).AddTo(this);
            // The buttons only notify the view model, and popups open only when the view model
            // emits on the Show streams that SubscribeOpenPopupIfNeeded listens to.
            SubscribeButton(viewModel);
            SubscribeOpenPopupIfNeeded(viewModel);
        }
        
        /// <summary>
        /// 承認/却下ボタンのクリックイベントの登録
        /// </summary>
        /// <param name="viewModel"></param> ViewModel
        private void SubscribeButton(IJoinRequestManagementCardViewModel viewModel)
        {
            // Neither click opens a popup here; each only calls into the view model.
            _approvalButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickApprovalButton();
            }).AddTo(this);
            
            
            _rejectionButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickRejectButton();
            }).AddTo(this);
        }
        
        /// <summary>
        /// ポップアップを開くイベントの登録
        /// </summary>
        /// <param name="viewModel"></param> ViewModel
        private void SubscribeOpenPopupIfNeeded(IJoinRequestManagementCardViewModel viewModel)
        {
            // 承認確認ポップアップを開く
            viewModel.ShowConfirmApprovalPopup
                .Subscribe(_=>
                {
                    // The choice handler and the body text both target POPUP_CONFIRM_APPROVAL, and
                    // the name is read from the view model each time the stream fires, not cached
                    // at Bind.
                    SetShowConfirmApprovalPopupButton(viewModel);  // 確認ポップアップのボタンに処理をセットする
                    SetShowConfirmApprovalPopupParameter(viewModel.GuildCardUserDataViewModel.Name);  // 確認ポップアップにパラメータ（ボディテキスト）をセットする 
                }).AddTo(this);
            
            // 承認成功時のポップアップ
            viewModel.ShowApprovalSuccessPopup
                .Subscribe(_ =>
                {
                    // The body text is written into the transition config before
                    // SubscribePopUpSelectButton opens the popup.
                    SetShowApprovalSuccessPopupParameter(viewModel.GuildCardUserDataViewModel.Name);  // 成功時のポップアップにパラメータ（ボディテキスト）をセットする
                    
                    // ポップアップに対しての処理
                    SubscribePopUpSelectButton(POPUP_APPROVAL_SUCCESS)
                        .Subscribe(selectType =>
                        {
                            // 会員管理画面の取得
                            var guildMemberAdminTransition = PopupController.Instance.GetTransition<GuildMemberAdminTransition>();
                            guildMemberAdminTransition.UpdateJoinGuildMemberList();  // 会員管理画面の更新
                            
                            // 全てのポップアップを閉じ、会員管理画面のみ開いておく必要がある
                            // 承認完了ポップアップが基本的に最前面に表示される
                            // 下記で会員管理画面に戻り、待機（会員管理画面のままにしておく）
                            PopupController.Instance.CloseSelectStartAsCoroutine(guildMemberAdminTransition);
                            
                            // The selected button is ignored; the view model is told right after
                            // the close coroutine is started, not after it finishes.
                            viewModel.OnClickCloseButtonOfApprovalSuccessPopup();
                        }).AddTo(this);
                }).AddTo(this);
            
            // 所属可能数が上限に達しているため承認 or 却下ができない場合のポップアップ
            viewModel.ShowApprovalMemberCapacityFailurePopup
                .Subscribe(_ =>
                {
                    // Any button in the capacity-failure popup closes every popup through
                    // CloseAllStartAsCoroutine.
                    SetShowApprovalMemberCapacityFailurePopupParameter(viewModel.GuildCardUserDataViewModel.Name);  // 所属可能数の上限を超えているポップアップにパラメータ（ボディテキスト）をセットする
                    
                    // ポップアップに対しての処理
                    SubscribePopUpSelectButton(POPUP_APPROVAL_MEMBER_CAPACITY_FAILURE)
                        .Subscribe(selectType =>
                        {
                            // すべて（ギルド管理ページに戻る）
                            PopupController.Instance.CloseAllStartAsCoroutine();
                        }).AddTo(this);
                }).AddTo(this);
            
            // 承認済み or 却下済みの場合のポップアップ
            viewModel.ShowApprovalFailurePopup
                .Subscribe(_ =>
                {
                    // ポップアップに対しての処理
                    SubscribePopUpSelectButton(POPUP_ENTRY_DOES_NOT_EXIST_FAILURE)
                        .Subscribe(selectType =>
                        {
                            // すべて（ギルド管理ページに戻る）
                            PopupController.Instance.CloseAllStartAsCoroutine();
                        }).AddTo(this);
                }).AddTo(this);
            
            // 却下確認ポップアップを開く
            viewModel.ShowConfirmRejectPopup
                .Subscribe(_=>
                {
                    // Same two-step setup as the approval confirm: choice handling first, then the
                    // name in POPUP_CONFIRM_REJECT's body text.
                    SetShowConfirmRejectPopupButton(viewModel);  // 却下確認ポップアップのボタンに処理をセットする
                    SetShowConfirmRejectPopupParameter(viewModel.GuildCardUserDataViewModel.Name);  // 却下確認ポップアップにパラメータ（ボディテキスト）をセットする 
                }).AddTo(this);
            
            // 却下成功時のポップアップ
            viewModel.ShowRejectSuccessPopup
                .Subscribe(_ =>
                {
                    // ポップアップに対しての処理
                    SubscribePopUpSelectButton(POPUP_REJECT_SUCCESS)
                        .Subscribe(selectType =>
                        {
                            // 申請した一般ギルドメンバーが一人もいなくなるので、ギルド管理に戻る
                            var popupTransition = PopupController.Instance.GetTransition<GuildAdminTransition>();
                            // Closes immediately, not as a coroutine, back to the
                            // GuildAdminTransition page rather than the member admin page that the
                            // approval path returns to.
                            PopupController.Instance.CloseImmediateUntilSelectedPage(popupTransition);
                        }).AddTo(this);
                }).AddTo(this);
            
            // 却下失敗時のポップアップ（すでにSubmitExpiredかApprovedで却下できない場合）
            viewModel.ShowRejectFailurePopup
                .Subscribe(_ =>
                {
                    // ポップアップに対しての処理
                    SubscribePopUpSelectButton(POPUP_ENTRY_DOES_NOT_EXIST_FAILURE)
                        .Subscribe(selectType =>
                        {
                            // 会員管理画面の取得
                            var guildMemberAdminTransition = PopupController.Instance.GetTransition<GuildMemberAdminTransition>();
                            guildMemberAdminTransition.UpdateJoinGuildMemberList();  // 会員管理画面の更新
                            
                            // Rejection failure reuses the entry-not-found popup of the approval
                            // path, but it refreshes the join list and returns to the member admin
                            // page instead of closing every popup.
                            PopupController.Instance.CloseImmediateUntilSelectedPage(guildMemberAdminTransition);
                        }).AddTo(this);
                }).AddTo(this);
        }
        
        /// <summary>
        /// 「承認」確認ポップアップのボタンにイベントをセットする関数
        /// </summary>
        /// <param name="viewModel"></param> ViewModel
        private void SetShowConfirmApprovalPopupButton(IJoinRequestManagementCardViewModel viewModel)
        {
            // ポップアップに対しての処理
            SubscribePopUpSelectButton(POPUP_CONFIRM_APPROVAL)
                .Subscribe(selectType =>
                {
                    // The popup is closed for every choice; only Button2 goes on to trigger the
                    // approval request.
                    PopupController.Instance.CloseStartAsCoroutine();  // ポップアップを閉じる
                    if (selectType != SelectType.Button2) return;
                    
                    viewModel.OnClickApprovalPopupButton();  // 承認処理
                }).AddTo(this);
        }
        
        /// <summary>
        /// 「却下」確認ポップアップのボタンにイベントをセットする関数
        /// </summary>
        /// <param name="viewModel"></param> ViewModel
        private void SetShowConfirmRejectPopupButton(IJoinRequestManagementCardViewModel viewModel)
        {
            // ポップアップに対しての処理
            SubscribePopUpSelectButton(POPUP_CONFIRM_REJECT)
                .Subscribe(selectType =>
                {
                    // Same pattern as approval: close on any choice, act only on Button2.
                    PopupController.Instance.CloseStartAsCoroutine();  // ポップアップを閉じる
                    if (selectType != SelectType.Button2) return;
                    
                    viewModel.OnClickRejectPopupButton();  // 却下処理
                }).AddTo(this);
        }

        /// <summary>
        /// 「承認」確認ポップアップにパラメータ（文言）をセットする
        /// </summary>
        /// <param name="name">申請ユーザーの名前</param>
        private void SetShowConfirmApprovalPopupParameter(string name)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_CONFIRM_APPROVAL);
            transition.Config.BodyText = string.Format(POPUP_CONFIRM_APPROVAL_BODY_FORMAT, name);  // 文言に申請してきた方の名前を入れる
        }
        
        /// <summary>
        /// 「承認」成功時のポップアップにパラメータ（文言）をセットする
        /// </summary>
        /// <param name="name">申請ユーザーの名前</param>
        private void SetShowApprovalSuccessPopupParameter(string name)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_APPROVAL_SUCCESS);
            transition.Config.BodyText = string.Format(POPUP_APPROVAL_SUCCESS_BODY_FORMAT, name);  // 文言に申請してきた方の名前を入れる
            // Button1's ButtonController on the prefab is switched to CommonSE2, so the tap that
            // closes this popup plays that sound.
            transition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2);
        }
        
        /// <summary>
        /// 「所属可能数が上限に達しているため、承認・却下することができない」ポップアップにパラメータ（文言）をセットする
        /// </summary>
        /// <param name="name">申請ユーザーの名前</param>
        private void SetShowApprovalMemberCapacityFailurePopupParameter(string name)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_APPROVAL_MEMBER_CAPACITY_FAILURE);
            transition.Config.BodyText = string.Format(POPUP_APPROVAL_MEMBER_CAPACITY_FAILURE_BODY_FORMAT, name);  // 文言に申請してきた方の名前を入れる
            // Button1 gets the same CommonSE2 sound setting as in the approval-success popup.
            transition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2);
        }

        /// <summary>
        /// 「却下」確認ポップアップにパラメータ（文言）をセットする
        /// </summary>
        /// <param name="name">申請ユーザーの名前</param>
        private void SetShowConfirmRejectPopupParameter(string name)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_CONFIRM_REJECT);
            transition.Config.BodyText = string.Format(POPUP_CONFIRM_REJECT_BODY_FORMAT, name);  // 文言に申請してきた方の名前を入れる
        }

        /// <summary>
        /// ポップアップのViewModelにボタンイベントを設定し、コルーチンを返す関数（ポップアップのメソッドを定義しない用にクラスのメソッドにしている）
        /// コルーチン内で行っている内容は、
        /// ポップアップの生成、ボタンのイベント登録 -> イベントが発行されるとイベントが通知される -> 処理が終わるとポップアップを削除
        /// </summary>
        /// <param name="popupID">ポップアップID</param>
        /// <returns></returns>
        private IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            // FromCoroutineValue runs OpenCommonPopup and emits the values it yields as
            // IObservable<SelectType>, and SelectMany merges them into one stream of button
            // choices. The stream is cold, so the popup opens only when a caller subscribes, and
            // each subscription opens it again.
            return Observable.FromCoroutineValue<IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID))
                .SelectMany(x => x);
        }
    }
}
