/*
 * Drives a popup page that shows another guild's details and the player's possible actions toward
 * it: sending or cancelling a join request, or accepting or rejecting a scout. A view model handed
 * to Bind is picked up by the subscription made in Start and passed to Initialize. Initialize
 * loads icons, fills the guild text, wires member-list sorting and sets up the background render
 * texture. DetectButtonType decides which buttons show from the player's post and the request and
 * scout flags, and the buttons are rebuilt whenever the view model's UpdateButtonsObservable
 * fires. Each action runs as confirmation popup, then a view model call, then a result popup
 * picked by whichever view model stream emits; its button selection closes popups or hands control
 * back to the view model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Extensions;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.Guild;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UI.Scripts.Utils;
using UI.Scripts.Utils.RenderTextureNode;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Guild
{
    /// <summary>
    /// Each popup ID constant selects an entry in PopupController's common popup table. The
    /// matching format string is filled with the guild name through string.Format and written into
    /// that entry's config before or while the popup opens.
    /// </summary>
    public class OtherGuildView : Parts.Popup
    {
        #region 定数

        /// <summary>
        /// ギルドメンバー最大数
        /// </summary>
        private const int GUILD_MEMBER_MAX_COUNT = 30;

        /// <summary>
        /// ギルドメンバー数テキストの色
        /// </summary>
        private const string STANDARD_COLOR = "#FFFFFF";

        /// <summary>
        /// ギルドメンバー数テキストの最大値の色
        /// </summary>
        private const string MAX_COLOR = "#FFEE33FF";

        #region ギルド加入申請ボタンを押された時に出る確認ダイアログ  

        /// <summary>
        /// ギルド加入申請ボタンを押された時に出る確認ダイアログのポップアップID
        /// </summary>
        private const int JOIN_REQUEST_POPUP_ID = 206;

        /// <summary>
        /// ギルド加入申請ボタンを押された時に出る確認ダイアログの行テキスト
        /// </summary>
        private const string POPUP_CONFIRM_JOIN_REQUEST_BODY_FORMAT =
            "<color=yellow>{0}</color>へ\nギルド加入申請を送信しますか？ \n<color=yellow>※自動承認ONのギルドの場合 \n送信ボタンを押すと加入できる状態のとき自動加入します</color> ";

        #endregion

        #region ギルド加入申請に成功した時に出る通常ダイアログ 

        /// <summary>
        /// ギルド加入申請に成功した時に出るポップアップID
        /// </summary>
        private const int JOIN_REQUEST_SUCCESS_POPUP_ID = 207;

        /// <summary>
        /// ギルド加入申請に成功した時（自動承認）に出るポップアップID
        /// </summary>
        private const int JOIN_REQUEST_SUCCESS_POPUP_ID_AUTO_APPROVAL = 215;

        /// <summary>
        /// ギルド加入申請に成功した時に出る行テキスト
        /// </summary>
        private const string POPUP_JOIN_REQUEST_SUCCESS_BODY_FORMAT =
            "{0}　へ\nギルド加入申請を送信しました。";

        /// <summary>
        /// ギルド加入申請に成功した（自動承認）時に出る行テキスト
        /// </summary>
        private const string POPUP_AUTO_JOIN_REQUEST_SUCCESS_BODY_FORMAT =
            "ギルドに加入しました！ \n<color=yellow>※このギルドは自動承認のためギルドに自動加入しました</color>";

        #endregion       

        #region ギルド加入申請に失敗した時に出る通常ダイアログ   

        /// <summary>
        /// ギルド加入申請に失敗した時に出るポップアップID 
        /// </summary>
        private const int JOIN_REQUEST_FAILURE_POPUP_ID = 208;

        /// <summary>
        /// ギルド加入申請に失敗した時に出る行テキスト
        /// </summary>
        private const string POPUP_JOIN_REQUEST_FAILURE_BODY_FORMAT =
            "既にギルドに所属しているため\n{0}　への\nギルド加入申請の送信に失敗しました。";

        #endregion        

        #region プレイヤー加入上限オーバーの場合に出るポップアップID

        /// <summary>
        /// ギルドに既に加入している時に出るポップアップID
        /// </summary>
        private const int JOIN_REQUEST_PLAYER_CAPACITY_FAILURE_POPUP_ID = 213;

        /// <summary>
        /// 加入失敗("{0}"はギルド名が入る)
        /// </summary>
        private const string POPUP_PLAYER_CAPACITY_FAILURE = "{0}に\n既に加入しているため\nギルド加入申請取消に失敗しました。";

        #endregion       

        #region ギルド加入申請ボタンを押された時に人数上限オーバーの時に出るダイアログ

        /// <summary>
        /// ギルド加入申請ボタンを押された時に人数上限オーバーの時に出るダイアログID 
        /// </summary>
        private const int GUILD_MEMBER_CAPACITY_FAILURE_POPUP_ID = 220;

        /// <summary>
        /// ギルド加入申請ボタンを押された時に人数上限オーバーの時に出る行テキスト 
        /// </summary>
        private const string POPUP_GUILD_MEMBER_CAPACITY_FAILURE_BODY_FORMAT =
            "ギルドメンバー数が超過しているため\n{0}　への\nギルド加入申請の送信に失敗しました。";

        #endregion

        #region ギルド加入申請ボタンを押された時に加入申請数オーバーの場合に出るダイアログ

        /// <summary>
        /// ギルド加入申請ボタンを押された時に加入申請数オーバーの場合に出るポップアップID
        /// </summary>
        private const int JOIN_REQUEST_CAPACITY_FAILURE_POPUP_ID = 223;

        /// <summary>
        /// 加入失敗("{0}"はギルド名が入る)
        /// </summary>
        private const string POPUP_JOIN_REQUEST_CAPACITY_FAILURE = "申請数が最大のため、\n{0}　への\nギルド加入申請に失敗しました。";

        #endregion

        #region ギルド加入申請ボタンを押された時に解散されて入る場合に出るダイアログ

        /// <summary>
        /// ギルド加入申請ボタンを押された時に解散されて入る場合に出るポップアップID
        /// </summary>
        private const int DISSOLUTION_FAILURE_POPUP_ID = 205;

        /// <summary>
        /// ギルドが解散されたときに出るポップアップ
        /// </summary>
        private const string POPUP_DISSOLUTION_FAILURE_BODY_FORMAT =
            "{0}\nが解散されているためギルド加入申請の送信に失敗しました。";

        #endregion

        #region ギルド加入申請取消ボタンを押された時に出る確認ダイアログ 

        /// <summary>
        /// ギルド加入申請取消ボタンを押された時に出る確認ダイアログのポップアップID
        /// </summary>
        private const int REQUEST_CANCEL_POPUP_ID = 209;

        /// <summary>
        /// ギルド加入申請取消ボタンを押された時に出る確認ダイアログの行テキスト
        /// </summary>
        private const string POPUP_CONFIRM_REQUEST_CANCEL_BODY_FORMAT = "{0}　への\nギルド加入申請を取り消しますか？";

        #endregion

        #region ギルド加入申請取消に成功した時に出る通常ダイアログ    

        /// <summary>
        /// ギルド加入申請取消に成功した時に出るポップアップID 
        /// </summary>
        private const int REQUEST_SUCCESS_POPUP_ID = 210;

        /// <summary>
        /// ギルド加入申請取消に成功した時に出る行テキスト 
        /// </summary>
        private const string POPUP_REQUEST_CANCEL_SUCCESS_BODY_FORMAT = "{0}　への\nギルド加入申請を取り消しました。";

        #endregion

        #region ギルド加入申請取消に失敗した時に出る通常ダイアログ  

        /// <summary>
        /// ギルド加入申請取消に失敗した時に出るポップアップID 
        /// </summary>
        private const int REQUEST_FAILURE_POPUP_ID = 214;

        /// <summary>
        /// ギルド加入申請取消に失敗した時に出る行テキスト
        /// </summary>
        private const string POPUP_REQUEST_CANCEL_FAILURE_BODY_FORMAT = "{0}に\n既に加入しているため\nギルド加入申請取消に失敗しました。";

        #endregion

        #region スカウト受入ボタンを押された時に出る確認ダイアログ

        /// <summary>
        /// スカウト受入ボタンを押された時 出る確認ダイアログのポップアップID
        /// </summary>
        private const int SCOUT_ACCEPT_POPUP_ID = 195;

        /// <summary>
        /// スカウト受入ボタンを押された時 出る確認ダイアログ(既にギルドに入っている)
        /// </summary>
        private const int SCOUT_ACCEPT_POPUP_ID_IF_BELONG_GUILD = 196;

        /// <summary>
        /// スカウト受入ボタンを押された時に出る確認ダイアログの行テキスト 
        /// </summary>
        private const string POPUP_CONFIRM_ACCEPT_BODY_FORMAT =
            "{0}　からの\nスカウトを受け入れますか？\n※受入ボタンを押下するとスカウト先のギルドに加入します";

        /// <summary>
        /// スカウト受入ボタンを押された時に出る確認ダイアログの行テキスト
        /// </summary>
        private const string POPUP_CONFIRM_ACCEPT_AFTER_WITHDRAWAL_BODY_FORMAT =
            "{0}　からの\nスカウトを受け入れますか？\n※現在入っているギルドは脱退になります";

        #endregion

        #region スカウト受入に成功した時に出る通常ダイアログ

        /// <summary>
        /// スカウト受入に成功した時に出るポップアップID
        /// </summary>
        private const int ACCEPT_SUCCESS_POPUP_ID = 197;

        /// <summary>
        /// スカウト受入に成功した時に出る
        /// </summary>
        private const string POPUP_ACCEPT_SUCCESS_BODY_FORMAT =
            "<color=yellow>{0}</color>　からの\nスカウトを受け入れました。\nギルドへ加入しました！";

        #endregion     

        #region スカウト受入に失敗した時に出る通常ダイアログ

        /// <summary>
        /// ギルドの所属人数上限オーバーでスカウト受入に失敗した時に出る通常ダイアログのポップアップID
        /// </summary>
        private const int ACCEPT_MEMBER_CAPACITY_FAILURE_POPUP_ID = 198;

        /// <summary>
        /// ギルドの所属人数上限オーバーでスカウト受入に失敗した時に出る通常ダイアログの行テキスト
        /// </summary>
        private const string POPUP_ACCEPT_MEMBER_CAPACITY_FAILURE_BODY_FORMAT =
            "ギルドの所属人数が最大に達しているため\n<color=yellow>{0}</color>　からの\nスカウトを受け入れることができませんでした。";

        /// <summary>
        /// スカウト受入に失敗した時に出る通常ダイアログのポップアップID
        /// </summary>
        private const int ACCEPT_FAILURE_POPUP_ID = 199;

        /// <summary>
        /// スカウト受入に失敗した時に出る行テキスト
        /// </summary>
        private const string POPUP_ACCEPT_FAILUREF_BODY_FORMAT = "既に存在しないスカウトです。";

        #endregion        

        #region スカウト拒絶ボタンを押された時に出る確認ダイアログ 

        /// <summary>
        /// スカウト拒絶ボタンを押された時に出る確認ダイアログのポップアップID
        /// </summary>
        private const int SCOUT_REJECT_POPUP_ID = 200;

        /// <summary>
        /// スカウト拒絶ボタンを押された時に出る確認ダイアログの行テキスト
        /// </summary>
        private const string POPUP_CONFIRM_REJECT_BODY_FORMAT =
            "<color=yellow>{0}</color>　からの\nスカウトを拒否しますか？";

        #endregion

        #region スカウト拒絶に成功した時に出る通常ダイアログ

        /// <summary>
        /// スカウト拒絶に成功した時に出る通常ダイアログのポップアップID
        /// </summary>
        private const int SUCCESS_REJECT_POPUP_ID = 201;

        /// <summary>
        /// スカウト拒絶に失敗した時に出る通常ダイアログのポップアップID
        /// </summary>
        private const int FAIL_REJECT_POPUP_ID = 199;

        /// <summary>
        /// スカウト拒絶に成功した時に出る行テキスト
        /// </summary>
        private const string POPUP_SUCCESS_REJECT_BODY_FORMAT =
            "<color=yellow>{0}</color>　からの\nスカウトを拒否しました。";

        #endregion

        #region 加入申請取り消しで申請無しが起こった時に出る通常ダイアログ；

        /// <summary>
        /// 加入申請なしダイアログ 
        /// </summary>
        private const int POPUP_ENTRY_DONT_EXISTS_FAILURE = 170;

        /// <summary>
        /// 加入申請なしダイアログ行数
        /// </summary>
        private const string POPUP_ENTRY_DONT_EXISTS_FAILURE_BODY_FORMAT = "既に加入申請が存在しません。";

        #endregion

        #region ページアニメーション用の定数

        /// <summary>
        /// サブページを開く時のアニメーション
        /// </summary>
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        /// <summary>
        /// サブページを閉じる時のアニメーション
        /// </summary>
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// 背景RenderTextureのカメラ（SubPageBgRenderTextureCamera）の描画順
        /// </summary>
        private const int RENDER_TEXTURE_CAMERA_INDEX = 1;

        #endregion

        #endregion

        #region Inspectorアタッチ変数

        /// <summary>
        /// ギルドアイコン
        /// </summary>
        [SerializeField, Tooltip("ギルドアイコン")]
        private Image _guildIconImage;

        /// <summary>
        /// ギルド共通アイコン
        /// </summary>
        [SerializeField, Tooltip("ギルド共通アイコン")]
        private Image _guildCommonIconImage;

        /// <summary>
        /// ギルド名
        /// </summary>
        [SerializeField, Tooltip("ギルド名")]
        private Text _guildNameText;

        /// <summary>
        /// ギルドマスターエンブレム
        /// </summary>
        [SerializeField, Tooltip("ギルドマスターエンブレム")]
        private Image _guildPositionIconImage;

        /// <summary>
        /// ギルドマスター名
        /// </summary>
        [SerializeField, Tooltip("ギルドマスター名")]
        private Text _guildMasterNameText;

        /// <summary>
        /// メンバー共通アイコン
        /// </summary>
        [SerializeField, Tooltip("メンバー共通アイコン")]
        private Image _guildMemberIconImage;

        /// <summary>
        /// ギルドメンバー数
        /// </summary>
        [SerializeField, Tooltip("ギルドメンバー数")]
        private Text _guildMemberCountText;

        /// <summary>
        /// ギルド紹介文テキスト
        /// </summary>
        [SerializeField, Tooltip("ギルド紹介文テキスト")]
        private Text _guildIntroductionText;

        /// <summary>
        /// ギルド案内所ボタン
        /// </summary>
        [SerializeField, Tooltip("ギルド案内所ボタン")]
        private Button _guildInfomationOfficeButton;

        /// <summary>
        /// 加入申請ボタン
        /// </summary>
        [SerializeField, Tooltip("加入申請ボタン")]
        private Button _joinRequestButton;

        /// <summary>
        /// 加入申請取消ボタン
        /// </summary>
        [SerializeField, Tooltip("加入申請取消ボタン")]
        private Button _joinRequestCancelButton;

        /// <summary>
        /// スカウト受入ボタン
        /// </summary>
        [SerializeField, Tooltip("スカウト受入ボタン")]
        private Button _scoutAcceptButton;

        /// <summary>
        /// スカウト拒否ボタン
        /// </summary>
        [SerializeField, Tooltip("スカウト拒否ボタン")]
        private Button _scoutRejectButton;

        /// <summary>
        /// ソートボタン
        /// </summary>
        [SerializeField, Tooltip("ソートボタン")]
        private Button _sortButton;

        /// <summary>
        /// ソートテキスト
        /// </summary>
        [SerializeField, Tooltip("ソートテキスト")]
        private Text _sortNameText;

        /// <summary>
        /// 昇順・降順ボタン
        /// </summary>
        [SerializeField, Tooltip("昇順・降順ボタン")]
        private Toggle _sortOrderToggle;

        /// <summary>
        /// スライドリスト:ギルドメンバー一覧
        /// </summary>
        [SerializeField, Tooltip("スライドリスト:ギルドメンバー一覧")]
        private NodeFactory _guildMemberListNode;

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        [SerializeField, Tooltip("閉じるボタン")]
        private Button _closeButton;

        /// <summary>
        /// ページ開閉Animator
        /// </summary>
        [SerializeField, Tooltip("ページ開閉Animator")]
        private Animator _popupAnimation;

        /// <summary>
        /// 背景GameObject
        /// </summary>
        [SerializeField, Tooltip("背景のGameObject")]
        private GameObject _backgroundGroupNode;

        /// <summary>
        /// 背景表示用RawImage
        /// </summary>
        [SerializeField, Tooltip("背景を描画するRenderTexture")]
        private RawImage _backgroundRenderTexture;

        #endregion

        #region Private変数

        /// <summary>
        /// Start subscribes to this property. A value set through Bind before or after Start
        /// therefore reaches Initialize, and null values are filtered out on the way.
        /// </summary>
        private readonly ReactiveProperty<IOtherGuildViewModel> _viewModel =
            new ReactiveProperty<IOtherGuildViewModel>();

        /// <summary>
        /// Holds the button click and result popup subscriptions made by SetupButtons; cleared each
        /// time it runs.
        /// </summary>
        private readonly CompositeDisposable _buttonDisposables = new CompositeDisposable();

        #endregion

        #region public method

        /// <summary>
        /// Safe to call before Start because the property keeps its current value and replays it to
        /// the subscriber made there. Binding a different non-null view model later runs Initialize
        /// again for it. Binding the same instance again does not emit, because ReactiveProperty
        /// skips equal values.
        /// </summary>
        public void Bind(IOtherGuildViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        #endregion

        #region private method

        /// <summary>
        /// Runs once per bound view model, in this order: shared icons, guild header, buttons,
        /// member list, then background. SetupButtons must run before UpdateButtonsObservable is
        /// subscribed so the first button state exists without waiting for an emission.
        /// </summary>
        private void Initialize(IOtherGuildViewModel viewModel)
        {
            LoadImages();
            InitializeGuildInformation(viewModel.GuildInformation);
            SetupButtons(viewModel);
            InitializeGuildMemberList(viewModel.MemberListViewModel);
            // Takes a render texture for camera index 1, parented at the background group, and
            // shows it through the RawImage. OnDestroy releases the same index, so the two calls
            // must keep using the same constant.
            _backgroundRenderTexture.texture = RenderTextureNode.SetRenderTexture(
                _backgroundGroupNode.transform,
                RENDER_TEXTURE_CAMERA_INDEX);
            _backgroundRenderTexture.gameObject.SetActive(true);
            // Forces the background group to a scale of 1 on every axis each time a view model is
            // initialized.
            _backgroundGroupNode.transform.localScale = new Vector3(1f, 1f, 1f);
            // Each emission re-runs SetupButtons, which clears the earlier click and result popup
            // subscriptions before subscribing again.
            viewModel.UpdateButtonsObservable.Subscribe(_ => { SetupButtons(viewModel); });
        }

        /// <summary>
        /// The guild icon loads asynchronously, and its Image is only activated once a sprite
        /// arrives. Name, master name, member count and introduction are set at once. The icon load
        /// subscription ends with this component.
        /// </summary>
        private void InitializeGuildInformation(IGuildInfoViewModel viewModel)
        {
            GuildIconLoader.LoadGuildIconImage(viewModel.IconResourceID)
                .Subscribe(sprite =>
                {
                    _guildIconImage.sprite = sprite;
                    _guildIconImage.gameObject.SetActive(true);
                })
                .AddTo(this);
            _guildNameText.text = viewModel.Name;
            _guildMasterNameText.text = viewModel.MasterName;
            SetMemberCountText(viewModel.MemberCount);
            _guildIntroductionText.text = viewModel.GuildIntroduction;
        }

        private void SetMemberCountText(int memberCount)
        {
            // The shown count is capped at GUILD_MEMBER_MAX_COUNT and the colour switches at the
            // cap. Example: 12 members shows "12" in STANDARD_COLOR; 30 shows "30" in MAX_COLOR;
            // 35 still shows "30" in MAX_COLOR, because Math.Min clamps the text while the colour
            // test uses the raw value.
            _guildMemberCountText.text = Math.Min(GUILD_MEMBER_MAX_COUNT, memberCount).ToString();
            var htmlColor = memberCount >= GUILD_MEMBER_MAX_COUNT ? MAX_COLOR : STANDARD_COLOR;
            _guildMemberCountText.color = new HtmlColor(htmlColor);
        }

        /// <summary>
        /// The close and information-office handlers are subscribed here rather than in Initialize,
        /// so they are replaced every time UpdateButtonsObservable fires.
        /// </summary>
        private void SetupButtons(IOtherGuildViewModel viewModel)
        {
            // Clearing first disposes every click and result-stream subscription from the previous
            // run, so no button gets a second handler after UpdateButtonsObservable fires. The
            // clear must come before any new AddTo(_buttonDisposables); the container stays usable
            // after Clear, unlike after Dispose.
            _buttonDisposables.Clear();
            _closeButton.OnClickAsObservable().Subscribe(_ =>
            {
                PopupController.Instance.CloseStartAsCoroutine();
            }).AddTo(_buttonDisposables);
            _guildInfomationOfficeButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickInformationOfficeButton();
            }).AddTo(_buttonDisposables);

            // The state is computed once per setup, and both button groups read the same value.
            // Scouted, CanSendRequest and Requesting each enable a different group, and NotScouted
            // enables none, so at most one group is visible.
            var state = DetectButtonType(viewModel);

            SetupScoutButtons(viewModel, state);
            SetupRequestButtons(viewModel, state);
        }

        /// <summary>
        /// スカウトボタンの表示制御とイベント通知設定
        /// </summary>
        /// <param name="viewModel">ギルドViewModel</param>
        /// <param name="state">プレイヤーの現在のギルドに置けるステータス</param>
        private void SetupScoutButtons(IOtherGuildViewModel viewModel, PlayerGuildState state)
        {
            // The accept and reject buttons share one visibility flag. In any state but Scouted
            // they are hidden, and no scout click handlers or result streams are registered.
            var isActiveScoutButton = state == PlayerGuildState.Scouted;
            _scoutAcceptButton.gameObject.SetActive(isActiveScoutButton);
            _scoutRejectButton.gameObject.SetActive(isActiveScoutButton);
            if (!isActiveScoutButton)
            {
                return;
            }

            _scoutAcceptButton.OnClickAsObservable().Subscribe(_ =>
            {
                ShowConfirmAcceptPopup(viewModel);
            }).AddTo(_buttonDisposables);
            _scoutRejectButton.OnClickAsObservable().Subscribe(_ =>
            {
                ShowConfirmRejectPopup(viewModel);
            }).AddTo(_buttonDisposables);

            // Scout result streams are subscribed only while the scout buttons are shown. A scout
            // outcome emitted in any other state opens no popup from this view.
            SetupSubscribeScoutResult(viewModel);
        }

        private void ShowConfirmAcceptPopup(IOtherGuildViewModel viewModel)
        {
            // A player with GuildPost.None gets the plain accept confirmation. Any other post gets
            // the variant whose text warns that the current guild will be left, under its own
            // popup ID.
            var popupId = viewModel.GuildPost == GuildPost.None ? SCOUT_ACCEPT_POPUP_ID : SCOUT_ACCEPT_POPUP_ID_IF_BELONG_GUILD;
            var body = viewModel.GuildPost == GuildPost.None ? POPUP_CONFIRM_ACCEPT_BODY_FORMAT : POPUP_CONFIRM_ACCEPT_AFTER_WITHDRAWAL_BODY_FORMAT;
            // Subscribing to the selection observable inside this call is what opens the popup.
            // The body text is then written into the config of that same popup ID.
            SetShowConfirmAcceptPopupButton(popupId, viewModel);
            SetShowConfirmAcceptPopupParameter(popupId, body, viewModel.GuildInformation.Name);
        }

        private void ShowConfirmRejectPopup(IOtherGuildViewModel viewModel)
        {
            // Subscribing here opens the reject confirmation; the next call fills its body with
            // the guild name.
            SetShowConfirmRejectPopupButton(viewModel);
            SetShowConfirmRejectPopupParameter(viewModel.GuildInformation.Name);
        }

        /// <summary>
        /// Registers one handler per scout outcome stream; which stream emits is decided by the
        /// view model after OnClickAcceptPopupButton or OnClickRejectPopupButton. Outer
        /// subscriptions go into _buttonDisposables and end on the next SetupButtons. The selection
        /// handler of each opened popup is tied to the component instead, so it still runs if the
        /// buttons are rebuilt while that popup is showing.
        /// </summary>
        private void SetupSubscribeScoutResult(IOtherGuildViewModel viewModel)
        {
            //スカウトを受け取る際に成功時に表示する通常ダイアログを開く
            viewModel.ShowSuccessPopup
                .Subscribe(_ =>
                {
                    // Parameters are set before SubscribePopUpSelectButton subscribes, so the
                    // success popup opens with the guild name and SE1 already applied.
                    SetShowSuccessPopupParameter(viewModel.GuildInformation.Name);
                    // Any button on the accept-success popup leads to the player's own guild; the
                    // selection value is not checked.
                    SubscribePopUpSelectButton(ACCEPT_SUCCESS_POPUP_ID).Subscribe(selectType =>
                    {
                        viewModel.TransitToMyGuild();
                    }).AddTo(this);
                }).AddTo(_buttonDisposables);
            //スカウトを受け取る際に所属人数のオーバーでで失敗した時の通常ダイアログを開く
            viewModel.ShowAcceptMemberCapacityFailurePopup
                .Subscribe(_ =>
                {
                    //ポップアップのモデルに値をセット
                    SetShowFailurePopupParameter(ACCEPT_MEMBER_CAPACITY_FAILURE_POPUP_ID, viewModel.GuildInformation.Name);
                    // The member-capacity failure popup is filled with the guild name before it
                    // opens.
                    SubscribePopUpSelectButton(ACCEPT_MEMBER_CAPACITY_FAILURE_POPUP_ID).Subscribe(selectType =>
                    { 
                        // On any selection the list and notice icon are refreshed before all
                        // popups start closing. This handler starts CloseAll on this component,
                        // while the next two use the controller's CloseAllStartAsCoroutine.
                        viewModel.RefreshListAndNoticeIcon();                                           //リストの更新とお知らせアイコンの更新通知を発火
                        StartCoroutine(PopupController.Instance.CloseAll());                            //ポップアップを全部閉じる                          
                    }).AddTo(this);
                }).AddTo(_buttonDisposables);
            //スカウト受入が失敗したときに出る通常ダイアログを開く
            viewModel.ShowAcceptFailurePopup
                .Subscribe(_ =>
                {
                    // Called without a name, so the default empty string is used. The text chosen
                    // for ACCEPT_FAILURE_POPUP_ID has no placeholder, so the text is unchanged.
                    SetShowFailurePopupParameter(ACCEPT_FAILURE_POPUP_ID);
                    SubscribePopUpSelectButton(ACCEPT_FAILURE_POPUP_ID).Subscribe(selectType =>
                    { 
                        viewModel.RefreshListAndNoticeIcon();                                           //リストの更新とお知らせアイコンの更新通知を発火
                        PopupController.Instance.CloseAllStartAsCoroutine();                            //ポップアップを全部閉じる 
                    }).AddTo(this);
                }).AddTo(_buttonDisposables);
            //スカウトを拒否する際に成功時に表示する通常ダイアログを開く
            viewModel.ShowRejectSuccessPopup
                .Subscribe(_ =>
                {
                    // Fills the reject-success popup with the guild name and sets its Button1
                    // sound before it opens.
                    SetShowSuccessRejectPopupParameter(viewModel.GuildInformation.Name);
                    SubscribePopUpSelectButton(SUCCESS_REJECT_POPUP_ID).Subscribe(selectType =>
                    {
                        // Any selection hands control to the view model; which button was chosen
                        // is ignored.
                        viewModel.OnClickButtonRejectSuccessPopup();
                    }).AddTo(this);
                }).AddTo(_buttonDisposables);
            //スカウト拒否が失敗したときに出る通常ダイアログを開く
            viewModel.ShowRejectFailPopup
                .Subscribe(_ =>
                {
                    // FAIL_REJECT_POPUP_ID holds the same value as ACCEPT_FAILURE_POPUP_ID, so
                    // this opens the same common popup entry. This handler writes no body text or
                    // sound into it before opening.
                    SubscribePopUpSelectButton(FAIL_REJECT_POPUP_ID).Subscribe(selectType =>
                    {
                        viewModel.RefreshListAndNoticeIcon();                                           //リストの更新とお知らせアイコンの更新通知を発火
                        PopupController.Instance.CloseAllStartAsCoroutine();                            //ポップアップを全部閉じる 
                    }).AddTo(this);
                }).AddTo(_buttonDisposables);
        }

        private void SetupRequestButtons(IOtherGuildViewModel viewModel, PlayerGuildState state)
        {
            // The join button shows only in CanSendRequest and the cancel button only in
            // Requesting. Handlers and result streams are registered only for the button that is
            // shown.
            var isActiveJoinRequestbutton = state == PlayerGuildState.CanSendRequest;
            var isActiveRequestCancelButton = state == PlayerGuildState.Requesting;
            _joinRequestButton.gameObject.SetActive(isActiveJoinRequestbutton);
            _joinRequestCancelButton.gameObject.SetActive(isActiveRequestCancelButton);

            if (isActiveJoinRequestbutton)
            {
                _joinRequestButton.OnClickAsObservable().Subscribe(_ =>
                {
                    // Subscribing opens the join confirmation; its body is then filled with the
                    // guild name read at click time.
                    SetShowConfirmRequestPopupButton(viewModel);
                    SetShowConfirmRequestPopupParameter(viewModel.GuildInformation.Name);
                }).AddTo(_buttonDisposables);

                // Join result streams are registered once per setup, not once per click, so
                // repeated clicks share one set of result handlers.
                SetRequestSubscribe(viewModel);
            }

            if (isActiveRequestCancelButton)
            {
                _joinRequestCancelButton.OnClickAsObservable().Subscribe(_ =>
                {
                    // Same pattern as the join button: opening the cancel confirmation by
                    // subscribing, then filling its body with the guild name.
                    SetShowConfirmRequestCancelPopupButton(viewModel);
                    SetShowConfirmRequestCancelPopupParameter(viewModel.GuildInformation.Name);
                }).AddTo(_buttonDisposables);

                SetRequestCancelSubscribe(viewModel);
            }
        }

        /// <summary>
        /// 加入申請にイベントを設定
        /// </summary>
        private void SetRequestSubscribe(IOtherGuildViewModel viewModel)
        {
            // The guild name is read once, when the handlers are registered. A later change to
            // GuildInformation only reaches these popups after SetupButtons runs again.
            var GuildName = viewModel.GuildInformation.Name;
            //加入申請を送る際に成功時に表示する通常ダイアログを開く
            viewModel.ShowJoinRequestSuccessPopup
                .Subscribe(approval => //サーバーから返却された自動承認フラグがtrueが返ってきた表示するポップアップを変更する
                {
                    //自動承認で成功した場合の表示
                    if (approval)
                    {
                        // The emitted flag picks the auto-approval variant. Its text has no
                        // placeholder, so the empty name passed here leaves it unchanged. Both
                        // branches end in OnClickButtonJoinRequestSuccessPopup and differ only in
                        // popup ID and text.
                        SetShowRequestResultPopupParameter(JOIN_REQUEST_SUCCESS_POPUP_ID_AUTO_APPROVAL, POPUP_AUTO_JOIN_REQUEST_SUCCESS_BODY_FORMAT, string.Empty);
                        SubscribePopUpSelectButton(JOIN_REQUEST_SUCCESS_POPUP_ID_AUTO_APPROVAL).Subscribe(_ =>
                        {
                            viewModel.OnClickButtonJoinRequestSuccessPopup();
                        }).AddTo(this);
                    }
                    //自動承認がオフでの場合での表示
                    else
                    {
                        // With approval false, the plain success popup is filled with the captured
                        // guild name.
                        SetShowRequestResultPopupParameter(JOIN_REQUEST_SUCCESS_POPUP_ID, POPUP_JOIN_REQUEST_SUCCESS_BODY_FORMAT, GuildName);
                        SubscribePopUpSelectButton(JOIN_REQUEST_SUCCESS_POPUP_ID).Subscribe(_ =>
                        {
                            viewModel.OnClickButtonJoinRequestSuccessPopup();
                        }).AddTo(this);
                    }
                }).AddTo(_buttonDisposables);
            //加入申請が失敗したときに開く
            viewModel.ShowJoinRequestFailurePopup
                .Subscribe(_ =>
                {
                    // Every join result popup, success or failure, goes through
                    // SetShowRequestResultPopupParameter, so each gets SE1 on Button1.
                    SetShowRequestResultPopupParameter(JOIN_REQUEST_FAILURE_POPUP_ID, POPUP_JOIN_REQUEST_FAILURE_BODY_FORMAT, GuildName);
                    SubscribePopUpSelectButton(JOIN_REQUEST_FAILURE_POPUP_ID).Subscribe(selectType =>
                    {
                        // Any selection on this failure popup starts closing every popup.
                        StartCoroutine(PopupController.Instance.CloseAll());
                    }).AddTo(this);
                })
                .AddTo(_buttonDisposables);
            //プレイヤーの加入上限オーバーで加入申請が失敗したときに開く
            viewModel.ShowJoinRequestPlayerCapacityFailurePopup
                .Subscribe(_ =>
                {
                    // The player-capacity failure fills its own format with the captured guild
                    // name.
                    SetShowRequestResultPopupParameter(JOIN_REQUEST_PLAYER_CAPACITY_FAILURE_POPUP_ID, POPUP_PLAYER_CAPACITY_FAILURE, GuildName);
                    SubscribePopUpSelectButton(JOIN_REQUEST_PLAYER_CAPACITY_FAILURE_POPUP_ID).Subscribe(selectType =>
                    {
                        StartCoroutine(PopupController.Instance.CloseAll());
                    }).AddTo(this);
                }).AddTo(_buttonDisposables);
            //ギルドメンバーの人数上限オーバーで申請に失敗したときに開く
            viewModel.ShowGuildMemberCapacityFailurePopup
                .Subscribe(_ =>
                {
                    SetShowRequestResultPopupParameter(GUILD_MEMBER_CAPACITY_FAILURE_POPUP_ID, POPUP_GUILD_MEMBER_CAPACITY_FAILURE_BODY_FORMAT, GuildName);
                    SubscribePopUpSelectButton(GUILD_MEMBER_CAPACITY_FAILURE_POPUP_ID).Subscribe(selectType =>
                    {
                        // Unlike the other join failures, this handler closes with Close rather
                        // than CloseAll.
                        StartCoroutine(PopupController.Instance.Close());
                    }).AddTo(this);
                }).AddTo(_buttonDisposables);
            //ギルド加入申請の数の上限オーバーで申請に失敗したときに開く
            viewModel.ShowJoinRequestCapacityFailurePopup
                .Subscribe(_ =>
                {
                    SetShowRequestResultPopupParameter(JOIN_REQUEST_CAPACITY_FAILURE_POPUP_ID, POPUP_JOIN_REQUEST_CAPACITY_FAILURE, GuildName);
                    SubscribePopUpSelectButton(JOIN_REQUEST_CAPACITY_FAILURE_POPUP_ID).Subscribe(selectType =>
                     {
                         // CloseAll is started before the view model is notified. The callback
                         // therefore runs while the close coroutine is already under way.
                         StartCoroutine(PopupController.Instance.CloseAll());
                         viewModel.OnClickJoinRequestCapacityFailureButton();
                     }).AddTo(this);
                }).AddTo(_buttonDisposables);
            //ギルドが解散されているためギルド加入申請送信出来なかった場合の表示
            viewModel.ShowDissolutionFailurePopup
                .Subscribe(_ =>
                {
                    // The dissolution failure popup uses the same name-filled pattern as the other
                    // join failures.
                    SetShowRequestResultPopupParameter(DISSOLUTION_FAILURE_POPUP_ID, POPUP_DISSOLUTION_FAILURE_BODY_FORMAT, GuildName);
                    SubscribePopUpSelectButton(DISSOLUTION_FAILURE_POPUP_ID).Subscribe(selectType =>
                    {
                        // Same order as the capacity failure above: the close coroutine starts
                        // first, then OnClickDissolutionFailureButton runs.
                        StartCoroutine(PopupController.Instance.CloseAll());
                        viewModel.OnClickDissolutionFailureButton();
                    }).AddTo(this);
                }).AddTo(_buttonDisposables);
        }

        /// <summary>
        /// 加入申請取り消し時のイベントを設定
        /// </summary>
        private void SetRequestCancelSubscribe(IOtherGuildViewModel viewModel)
        {
            //ギルド加入申請取消を送る際に成功時に表示する通常ダイアログを開く
            viewModel.ShowRequestSuccessPopup
                .Subscribe(_ =>
                {
                    // Passing true selects REQUEST_SUCCESS_POPUP_ID and the cancel-success text.
                    SetShowCancelResultPopupParameter(true, viewModel.GuildInformation.Name);
                    SubscribePopUpSelectButton(REQUEST_SUCCESS_POPUP_ID).Subscribe(selectType =>
                    {
                        // Any selection on the cancel-success popup is forwarded to the view
                        // model.
                        viewModel.OnClickButonCancelJoinRequestSuccessPopup();
                    }).AddTo(this);
                }).AddTo(_buttonDisposables);
            //ギルド加入申請取り消しが失敗したときに開く
            viewModel.ShowEntryDontNotExistsPopup
                .Subscribe(_ =>
                {
                    // Sets a fixed body with no guild name before opening the no-request popup.
                    SetShowEntryDontExistFailurePopupParameter();
                    SubscribePopUpSelectButton(POPUP_ENTRY_DONT_EXISTS_FAILURE).Subscribe(selectType =>
                    {
                        // Looks up the OtherGuildTransition registered with the controller and
                        // closes popups down to it with CloseToSelectedPageQuickly. The coroutine
                        // is wrapped as an observable so its run is tied to this component.
                        var targetTransition = PopupController.Instance.GetTransition<OtherGuildTransition>();
                        Observable.FromCoroutine(() => PopupController.Instance.CloseToSelectedPageQuickly(targetTransition)).Subscribe().AddTo(this);
                    }).AddTo(this);
                }).AddTo(_buttonDisposables);
            //ギルド加入申請の取消が失敗したときに開く
            viewModel.ShowRequestFailurePopup
                .Subscribe(_ =>
                {
                    // Passing false selects REQUEST_FAILURE_POPUP_ID and the cancel-failure text.
                    SetShowCancelResultPopupParameter(false, viewModel.GuildInformation.Name);
                    SubscribePopUpSelectButton(REQUEST_FAILURE_POPUP_ID).Subscribe(selectType =>
                    {
                        // Any selection on the cancel-failure popup leads to the player's own
                        // guild.
                        viewModel.TransitToMyGuild();
                    }).AddTo(this);
                }).AddTo(_buttonDisposables);
        }
        /// <summary>
        /// 該当ギルドに対して押すボタンの種類を判定する
        /// </summary>
        private PlayerGuildState DetectButtonType(IOtherGuildViewModel viewModel)
        {
            //自分がギルドのマスターの場合スカウトも加入申請もできない
            if (viewModel.GuildPost == GuildPost.Master)
            {
                // The order of checks matters. The master check runs first, so a master never gets
                // scout buttons even when IsScoutingMe is true.
                return PlayerGuildState.NotScouted;
            }

            //自分がギルドのメンバーにスカウトされているかのフラグ
            if (viewModel.IsScoutingMe)
            {
                // Because this check comes before the membership check, a non-master member of
                // another guild who is being scouted still gets Scouted.
                return PlayerGuildState.Scouted;
            }

            //自分がメンバーである場合はスカウトも加入申請もできない
            if (viewModel.GuildPost != GuildPost.None)
            {
                // Reached for a member who is neither master nor scouted: no scout buttons and no
                // request buttons.
                return PlayerGuildState.NotScouted;
            }

            //自分が加入申請したかのフラグ
            if (viewModel.Requested)
            {
                // From here on the player has GuildPost.None. A pending request shows only the
                // cancel button.
                return PlayerGuildState.Requesting;
            }

            // Reached only with GuildPost.None, no scout and no pending request.
            return PlayerGuildState.CanSendRequest;
        }

        /// <summary>
        /// ギルドメンバーリストにイベントを設定
        /// </summary>
        /// <param name="viewModel"></param>
        private void InitializeGuildMemberList(IGuildMemberListViewModel viewModel)
        {
            //ソート初期設定を行う
            var sortType = viewModel.SortType
                .Do(type => { _sortNameText.text = type.ToDisplayName(); })
                .DistinctUntilChanged();

            // Each user change of the toggle is mapped to an order (on means Ascending) and
            // reported through OnClickSortOrderToggle before any duplicate filtering.
            var sortOrder = _sortOrderToggle.OnValueChangedAsObservable()
                .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                .Do(viewModel.OnClickSortOrderToggle);

            // Only the first stored order is taken; it is copied onto the toggle, and then the
            // stream switches to user changes. Concat subscribes to the toggle stream only after
            // First completes, so the change made by setting isOn here never passes through the
            // OnClickSortOrderToggle call. DistinctUntilChanged then drops an order equal to the
            // last one.
            var sortOrderToggle = viewModel.SortOrderToggle
                .First()
                .Do(order => _sortOrderToggle.isOn = order.Equals(SortOrder.Ascending))
                .Concat(sortOrder)
                .DistinctUntilChanged();

            // CombineLatest waits until both sort type and order have a value, then re-sorts on
            // each new value from either. The sort label is updated on every type emission, before
            // that stream's duplicate filter. Example: type A with stored order Descending sorts
            // once as (A, Descending); turning the toggle on re-sorts as (A, Ascending). The pair
            // is boxed in a List<object> and cast back by index.
            Observable.CombineLatest(
                    sortType,
                    sortOrderToggle,
                    (a, b) => new List<object>() { a, b })
                .Subscribe(combo => { viewModel.SortGuildMember((SortGuildType)combo[0], (SortOrder)combo[1]); })
                .AddTo(this);

            // Each new member list from the view model replaces the contents of the
            // SlideListGuildMemberListView on the node factory's instance.
            viewModel.SlideListGuildMemberViewModel
                .Subscribe(guildMemberList =>
                {
                    _guildMemberListNode.Instance.GetComponent<SlideListGuildMemberListView>().UpdateList(guildMemberList);
                })
                .AddTo(this);

            // The sort button only notifies the view model. A resulting type change reaches the
            // list through the SortType stream above.
            _sortButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickSortButton();
                }).AddTo(this);
        }

        /// <summary>
        /// 表示する画像群の読み込み処理の呼び出し
        /// </summary>
        private void LoadImages()
        {
            //ギルド共通アイコンをロード
            CommonIconLoader.LoadGuildNameIcon().Subscribe(sprite =>
            {
                // Each shared icon's Image is activated only after its sprite loads, so a pending
                // load leaves its active state unchanged.
                _guildCommonIconImage.sprite = sprite;
                _guildCommonIconImage.gameObject.SetActive(true);
            }).AddTo(this);
            //メンバー共通アイコンをロード
            CommonIconLoader.LoadGuildMemberIcon().Subscribe(sprite =>
            {
                // The member icon follows the same load-then-activate rule, tied to the
                // component's lifetime.
                _guildMemberIconImage.sprite = sprite;
                _guildMemberIconImage.gameObject.SetActive(true);
            }).AddTo(this);
            //ギルドマスターアイコンをロード
            CommonIconLoader.LoadGuildPostIconImage(GuildPost.Master).Subscribe(sprite =>
            {
                // The post icon is always loaded for GuildPost.Master, whatever the player's own
                // post is.
                _guildPositionIconImage.sprite = sprite;
                _guildPositionIconImage.gameObject.SetActive(true);
            }).AddTo(this);
        }

        public override IEnumerator Open()
        {
            // Finishes when the open animation finishes.
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            // The object is deactivated only after the close animation has completed.
            gameObject.SetActive(false);
        }

        private void SetShowConfirmRequestPopupButton(IOtherGuildViewModel viewModel)
        {
            // Subscribing opens the join confirmation. Any selection starts closing it.
            SubscribePopUpSelectButton(JOIN_REQUEST_POPUP_ID).Subscribe(selectType =>
            {
                StartCoroutine(PopupController.Instance.Close());

                // Only Button1 goes on to send the request; every other button just closes.
                if (selectType != SelectType.Button1)
                {
                    return;
                }

                // The outcome arrives later through one of the result streams registered in
                // SetRequestSubscribe.
                viewModel.OnClickJoinRequestPopupButton();
            }).AddTo(this);
        }

        private void SetShowConfirmRequestPopupParameter(string name)
        {
            // Writes the name into the join confirmation's config; this popup's button sound is
            // not changed here.
            var transition = PopupController.Instance.GetCommonPopupTransition(JOIN_REQUEST_POPUP_ID);
            transition.Config.BodyText = string.Format(POPUP_CONFIRM_JOIN_REQUEST_BODY_FORMAT, name);
        }

        private void SetShowRequestResultPopupParameter(int popupID, string bodyText, string name)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(popupID);
            transition.Config.BodyText = string.Format(bodyText, name);
            // Applies SE1 to Button1 for every join result popup, failures included. A format with
            // no placeholder leaves the text unchanged.
            transition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE1); //決定（SE1）
        }

        private void SetShowConfirmRequestCancelPopupButton(IOtherGuildViewModel viewModel)
        {
            // Subscribing opens the cancel confirmation.
            SubscribePopUpSelectButton(REQUEST_CANCEL_POPUP_ID).Subscribe(selectType =>
            {
                // Unlike the join confirmation, this popup is closed only when Button1 was not
                // chosen. On Button1 only the view model is called.
                if (selectType != SelectType.Button1)
                {
                    StartCoroutine(PopupController.Instance.Close());
                    return;
                }

                viewModel.OnClickRequestCancelButton();
            }).AddTo(this);
        }

        private void SetShowConfirmRequestCancelPopupParameter(string name)
        {
            // Fills the cancel confirmation with the guild name.
            var transition = PopupController.Instance.GetCommonPopupTransition(REQUEST_CANCEL_POPUP_ID);
            transition.Config.BodyText = string.Format(POPUP_CONFIRM_REQUEST_CANCEL_BODY_FORMAT, name);
        }

        private void SetShowCancelResultPopupParameter(bool success, string name)
        {
            // Example: success true gives REQUEST_SUCCESS_POPUP_ID with the cancel-success text;
            // false gives REQUEST_FAILURE_POPUP_ID with the cancel-failure text. Both are filled
            // with the name.
            var popupID = success ? REQUEST_SUCCESS_POPUP_ID : REQUEST_FAILURE_POPUP_ID;
            var bodyText = success ? POPUP_REQUEST_CANCEL_SUCCESS_BODY_FORMAT : POPUP_REQUEST_CANCEL_FAILURE_BODY_FORMAT;
            var transition = PopupController.Instance.GetCommonPopupTransition(popupID);
            transition.Config.BodyText = string.Format(bodyText, name);
        }

        private void SetShowConfirmAcceptPopupButton(int popupID, IOtherGuildViewModel viewModel)
        {
            // Uses the same close-unless-Button1 rule as the cancel confirmation.
            SubscribePopUpSelectButton(popupID).Subscribe(selectType =>
            {
                if (selectType != SelectType.Button1)
                {
                    StartCoroutine(PopupController.Instance.Close());
                    return;
                }

                // Passes on which of the two accept confirmation IDs was shown.
                viewModel.OnClickAcceptPopupButton(popupID);
            }).AddTo(this);
        }

        private void SetShowConfirmAcceptPopupParameter(int popupID, string bodyText, string name)
        {
            // The caller picks both ID and format, so this only writes the formatted text into
            // that ID's config.
            var transition = PopupController.Instance.GetCommonPopupTransition(popupID);
            transition.Config.BodyText = string.Format(bodyText, name);
        }

        private void SetShowSuccessPopupParameter(string name)
        {
            // Fills the accept-success text with the guild name.
            var transition = PopupController.Instance.GetCommonPopupTransition(ACCEPT_SUCCESS_POPUP_ID);
            transition.Config.BodyText = string.Format(POPUP_ACCEPT_SUCCESS_BODY_FORMAT, name);
            // Sets Button1 to SE1 so the popup's only button sounds like a confirm.
            transition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE1); //決定
        }

        private void SetShowFailurePopupParameter(int popupID, string name = "")
        {
            // ACCEPT_FAILURE_POPUP_ID selects the fixed text with no placeholder. Any other ID
            // gets the member-capacity text filled with the name.
            var bodyText =
                popupID == ACCEPT_FAILURE_POPUP_ID ? POPUP_ACCEPT_FAILUREF_BODY_FORMAT : POPUP_ACCEPT_MEMBER_CAPACITY_FAILURE_BODY_FORMAT;
            var transition = PopupController.Instance.GetCommonPopupTransition(popupID);
            transition.Config.BodyText = string.Format(bodyText, name);
            // Button1 on both accept failure popups gets SE2.
            transition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2); //キャンセル
        }

        private void SetShowConfirmRejectPopupButton(IOtherGuildViewModel viewModel)
        {
            // Uses the same close-unless-Button1 rule as the other confirmations. Button1 triggers
            // OnClickRejectPopupButton, whose outcome arrives on the reject result streams.
            SubscribePopUpSelectButton(SCOUT_REJECT_POPUP_ID).Subscribe(selectType =>
            {
                if (selectType != SelectType.Button1)
                {
                    StartCoroutine(PopupController.Instance.Close());
                    return;
                }

                viewModel.OnClickRejectPopupButton();
            }).AddTo(this);
        }

        private void SetShowConfirmRejectPopupParameter(string name)
        {
            // Fills the reject confirmation with the guild name before its Button1 sound is
            // changed.
            var transition = PopupController.Instance.GetCommonPopupTransition(SCOUT_REJECT_POPUP_ID);
            transition.Config.BodyText = string.Format(POPUP_CONFIRM_REJECT_BODY_FORMAT, name);
            // Button1 on the reject confirmation gets SE3, different from the SE1 and SE2 used on
            // result popups.
            transition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE3); //拒否
        }

        private void SetShowEntryDontExistFailurePopupParameter()
        {
            // The text has no placeholder and is assigned directly without string.Format.
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_ENTRY_DONT_EXISTS_FAILURE);
            transition.Config.BodyText = POPUP_ENTRY_DONT_EXISTS_FAILURE_BODY_FORMAT;
        }

        private void SetShowSuccessRejectPopupParameter(string name)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(SUCCESS_REJECT_POPUP_ID);
            // Fills the reject-success text with the guild name.
            transition.Config.BodyText = string.Format(POPUP_SUCCESS_REJECT_BODY_FORMAT, name);
            // The reject-success popup's Button1 also gets SE2, like the accept failures.
            transition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2); //キャンセル
        }

        private IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            // Opening is deferred: nothing happens until the result is subscribed, and each
            // subscription starts OpenCommonPopup again. With the true argument, null yields from
            // the coroutine count as next-frame waits rather than values. The coroutine's
            // observable of the chosen button is flattened by SelectMany, so subscribers receive
            // SelectType values directly.
            return Observable.FromCoroutineValue<IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID), true)
                .SelectMany(x => x);
        }

        #endregion

        private void OnDestroy()
        {
            // Releases the render texture taken for camera index 1 in Initialize.
            RenderTextureNode.RemoveRenderTexture(RENDER_TEXTURE_CAMERA_INDEX);
            // Ends the current button and result-stream subscriptions. Those added with
            // AddTo(this) end with the component itself.
            _buttonDisposables.Dispose();
        }

        private void Start()
        {
            // Where skips null, so Initialize always receives a view model. Because the property
            // replays its current value, a Bind made before Start is handled here too.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
