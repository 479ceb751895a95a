/*
 * Drives one guild scout card, which shows the scouting guild's icons, name, master and member
 * count and offers accept and reject. Control goes back and forth with the view model: a button
 * click only notifies the view model, which may then emit on one of its Show… streams. The card
 * answers each emission by setting a common popup's body text and Button1 sound by popup id,
 * opening that popup, and then either passing the chosen button back or closing popups. Every
 * popup is opened through SubscribePopUpSelectButton, which opens it only when subscribed. The
 * card subscriptions, apart from the card-wide tap, are tied to this component with AddTo.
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


namespace UI.Scripts.Parts.Guild
{
    /// <summary>
    /// ギルドリスト カードビュー
    /// </summary>
    public class GuildScoutCardView : MonoBehaviour
    {
        #region Constants
        /// <summary>ギルドの最大人数</summary>
        private const int GUILD_MEMBER_MAX_COUNT = 30;

        // ----- ギルドスカウト共通ポップアップ -----

        /// <summary>共通ポップアップ：受入確認ポップアップ</summary>
        private const int POPUP_CONFIRM_ACCEPT = 195;

        /// <summary>共通ポップアップ：受入確認ポップアップ 脱退後</summary>
        private const int POPUP_CONFIRM_ACCEPT_AFTER_WITHDRAWAL = 196;

        /// <summary>共通ポップアップ：受入成功ポップアップ</summary>
        private const int POPUP_ACCEPT_SUCCESS = 197;

        /// <summary>共通ポップアップ：受入失敗ポップアップ ギルドの所属人数が最大</summary>
        private const int POPUP_ACCEPT_MEMBER_CAPACITY_FAILURE = 198;

        /// <summary>共通ポップアップ：受入失敗ポップアップ</summary>
        private const int POPUP_ACCEPT_FAILURE = 199;

        /// <summary>共通ポップアップ：拒否確認ポップアップ</summary>
        private const int POPUP_CONFIRM_REJECT = 200;

        /// <summary>共通ポップアップ：拒否成功ポップアップ</summary>
        private const int POPUP_SUCCESS_REJECT = 201;

        /// <summary>共通ポップアップ： ギルド崩壊により既に存在しない失敗の場合</summary>
        private const int POPUP_FAILURE_REJECT = 199;

        // ----- ギルドスカウト共通ポップアップのテキスト -----

        /// <summary>共通ポップアップ：受入確認ポップアップ　本文</summary>
        private const string POPUP_CONFIRM_ACCEPT_BODY_FORMAT = "{0}　からの\nスカウトを受け入れますか？" + "\n" + "※受入ボタンを押下するとスカウト先のギルドに加入します";

        /// <summary>共通ポップアップ：受入確認ポップアップ 脱退後　本文</summary>
        private const string POPUP_CONFIRM_ACCEPT_AFTER_WITHDRAWAL_BODY_FORMAT = "{0}　からの\nスカウトを受け入れますか？" + "\n" + "※現在入っているギルドは脱退になります";

        /// <summary>共通ポップアップ：受入成功ポップアップ　本文</summary>
        private const string POPUP_ACCEPT_SUCCESS_BODY_FORMAT = "<color=yellow>{0}</color>　からの"
                                                               + "\n"
                                                               + "スカウトを受け入れました。"
                                                               + "\n"
                                                               + "ギルドへ加入しました！";

        /// <summary>共通ポップアップ：受入失敗ポップアップ ギルドの所属人数が最大　本文</summary>
        private const string POPUP_ACCEPT_MEMBER_CAPACITY_FAILURE_BODY_FORMAT = "ギルドの所属人数が最大に達しているため"
                                                                              + "\n"
                                                                              + "<color=yellow>{0}</color>　からの"
                                                                              + "\n"
                                                                              + "スカウトを受け入れることができませんでした。";

        /// <summary>共通ポップアップ：受入失敗ポップアップ　本文</summary>
        private const string POPUP_ACCEPT_FAILUREF_BODY_FORMAT = "既に存在しないスカウトです。";

        /// <summary>共通ポップアップ：拒否確認ポップアップ　本文</summary>
        private const string POPUP_CONFIRM_REJECT_BODY_FORMAT = "<color=yellow>{0}</color>　からの"
                                                               + "\n"
                                                               + "スカウトを拒否しますか？";
        /// <summary>共通ポップアップ：拒否成功ポップアップ　本文</summary>
        private const string POPUP_SUCCESS_REJECT_BODY_FORMAT = "<color=yellow>{0}</color>"
                                                               + "　からの"
                                                               + "\n"
                                                               + "スカウトを拒否しました。";

        /// <summary>ギルドの通常のHTMLカラー</summary>
        private const string STANDARD_COLOR = "#FFFFFF";

        /// <summary>ギルドの最大のHTMLカラー</summary>
        private const string MAX_COLOR = "#FFEE33FF";

        #endregion

        #region Serialize Fields
        [SerializeField, Header("ギルドアイコン")]
        private Image _guildIcon;

        [SerializeField, Header("ギルド共通アイコン")]
        private Image _commonGuildIcon;

        [SerializeField, Header("ギルド名")]
        private Text _guildName;

        [SerializeField, Header("ギルドマスターエンブレム")]
        private Image _guildPositionIcon;

        [SerializeField, Header("ギルドマスター名")]
        private Text _guildeMasterName;

        [SerializeField, Header("メンバー数テキスト")]
        private Text _guildMemberNumberCurrent;

        [SerializeField, Header("受入ボタン")]
        private Button _acceptButton;

        [SerializeField, Header("拒否ボタン")]
        private Button _rejectedButton;

        /// <summary>
        /// Source of the card-wide tap. SubscribeButton filters it to Click and calls OnClickPlate.
        /// </summary>
        [SerializeField, Header("TouchOnTrigger")]
        private InputActionEventTrigger _inputActionEventTrigger;
        #endregion

        #region Public Methods


        /// <summary>
        /// Each call subscribes a fresh set of handlers to the view model and the buttons without
        /// disposing earlier ones. Binding twice would therefore run every handler twice.
        /// </summary>
        public void Bind(IGuildScoutCardViewModel viewModel)
        {
            // 基本的なカード情報の表示
            SetGuildListCardImage(viewModel);
            // CardData.Name is also the text placed into every scout popup body that has a
            // placeholder.
            _guildName.text = viewModel.CardData.Name;
            _guildeMasterName.text = viewModel.CardData.MasterName;
            _guildMemberNumberCurrent.text = viewModel.CardData.MemberNumber.ToString();

            // ボタンイベントのバインド
            SubscribeButton(viewModel);

            // メンバー数の表示
            SetMemberCountText(viewModel.CardData.MemberNumber);

            // ステートの変更を観測し必要に応じて共通ポップアップを開く
            SubscribeOpenPopupIfNeeded(viewModel);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// プレートリスト画像の表示
        /// </summary>
        /// <param name="viewModel"></param>
        private void SetGuildListCardImage(IGuildScoutCardViewModel viewModel)
        {
            GuildIconLoader.LoadGuildIconImage(viewModel.CardData.IconResourceID)
            .Subscribe(sprite =>
            {
                _guildIcon.sprite = sprite;
                _guildIcon.gameObject.SetActive(true);
            })
            .AddTo(this);

            CommonIconLoader.LoadGuildNameIcon()
            .Subscribe(sprite =>
            {
                _commonGuildIcon.sprite = sprite;
                _commonGuildIcon.gameObject.SetActive(true);
            })
            .AddTo(this);

            // The emblem is always the Master post icon, which matches the master name shown
            // beside it.
            CommonIconLoader.LoadGuildPostIconImage(GuildPost.Master)
            .Subscribe(sprite =>
            {
                _guildPositionIcon.sprite = sprite;
                _guildPositionIcon.gameObject.SetActive(true);
            })
            .AddTo(this);
        }

        /// <summary>
        /// ボタンイベントをInputActionEventTrigger経由で検出し、
        /// ViewModelのイベントを呼ぶ
        /// </summary>
        /// <param name="viewModel">bind時の表示情報</param>
        private void SubscribeButton(IGuildScoutCardViewModel viewModel)
        {
            // CLICK CALLBACKのサブスクライブ
            _inputActionEventTrigger.OnInputActionAsObservable(InputActionType.Click)
                .Where(inputActionType => inputActionType == InputActionType.Click)
                .Subscribe(_ =>
                {
                    // The stream is requested for Click, and only events that then compare equal
                    // to Click get through. This subscription is not tied to the card with AddTo.
                    viewModel.OnClickPlate();
                });

            // 受入ボタン
            _acceptButton.OnClickAsObservable(GUILD_MEMBER_MAX_COUNT)
                .Subscribe(_ =>
                {
                    // This handler only notifies the view model. Any confirm popup appears only
                    // when the view model emits on ShowConfirmAcceptPopup or
                    // ShowConfirmAcceptAfterWithdrawPopup, which SubscribeOpenPopupIfNeeded
                    // handles.
                    viewModel.OnClickAcceptButton();
                }).AddTo(this);

            // 拒否ボタン
            _rejectedButton.OnClickAsObservable(GUILD_MEMBER_MAX_COUNT)
                .Subscribe(_ =>
                {
                    // As with accept, the reject confirm popup opens only when the view model
                    // emits on ShowConfirmRejectPopup.
                    viewModel.OnClickRejectButton();
                }).AddTo(this);
        }

        /// <summary>
        /// メンバー数のテキスト表示処理
        /// </summary>
        /// <param name="memberCount"></param>
        private void SetMemberCountText(uint memberCount)
        {
            _guildMemberNumberCurrent.text = memberCount.ToString();

            // memberCount is a uint compared with the int constant 30, and both operands widen to
            // long. Only equality switches the colour: 30 gets MAX_COLOR, while 29 or 31 gets
            // STANDARD_COLOR.
            string fontColor = memberCount == GUILD_MEMBER_MAX_COUNT ? MAX_COLOR : STANDARD_COLOR;

            _guildMemberNumberCurrent.color = new HtmlColor(fontColor);
        }

        #region SubscribeOpenPopupIfNeeded
        /// <summary>
        /// ステートの変更を観測し必要に応じて共通ポップアップを開く
        /// </summary>
        /// <param name="viewModel">ギルドスカウトViewmodel</param>
        private void SubscribeOpenPopupIfNeeded(IGuildScoutCardViewModel viewModel)
        {
            #region 受入確認ポップアップに対する所属ギルド有無で発火
            // The two accept-confirm streams share the same button and parameter helpers. They
            // differ only in popup id (195 here, 196 below) and body format. The id is also the
            // value OnClickAcceptPopupButton receives, so the view model can tell the two confirms
            // apart. In both confirm branches, the button helper subscribes, and so opens the
            // popup, before the body text and sound are set. The success and failure branches
            // below set the parameters first and open afterwards.
            viewModel.ShowConfirmAcceptPopup
                .Subscribe(_ =>
                {
                    // 受入確認共通ポップアップのボタンイベントをバインドする
                    SetShowConfirmAcceptPopupButton(POPUP_CONFIRM_ACCEPT, viewModel);

                    // 受入確認共通ポップアップの表示用パラメータを指定する
                    SetShowConfirmAcceptPopupParameter(POPUP_CONFIRM_ACCEPT, POPUP_CONFIRM_ACCEPT_BODY_FORMAT, viewModel.CardData.Name);
                }).AddTo(this);
            #endregion

            #region 受入確認ポップアップに対する所属ギルド有無の無で発火
            // Uses id 196 and the body that warns the current guild will be left. Otherwise it is
            // handled exactly like the 195 branch.
            viewModel.ShowConfirmAcceptAfterWithdrawPopup
                .Subscribe(_ =>
                {
                    // 受入確認共通ポップアップ【脱退後】のボタンイベントをバインドする
                    SetShowConfirmAcceptPopupButton(POPUP_CONFIRM_ACCEPT_AFTER_WITHDRAWAL, viewModel);

                    // 受入確認共通ポップアップ【脱退後】の表示用パラメータを指定する
                    SetShowConfirmAcceptPopupParameter(POPUP_CONFIRM_ACCEPT_AFTER_WITHDRAWAL, POPUP_CONFIRM_ACCEPT_AFTER_WITHDRAWAL_BODY_FORMAT, viewModel.CardData.Name);
                }).AddTo(this);
            #endregion

            #region 受入成功ポップアップ
            // Each emission opens popup 197 again and adds another subscription owned by the card.
            // selectType is never examined, so whichever button is chosen counts as confirming
            // success.
            viewModel.ShowSuccessPopup
                .Subscribe(_ =>
                {
                    // 受入成功共通ポップアップの表示用パラメータを指定する
                    SetShowSuccessPopupParameter(viewModel.CardData.Name);

                    // 共通ポップアップの選択ボタンのイベントを購読する
                    SubscribePopUpSelectButton(POPUP_ACCEPT_SUCCESS)
                        .Subscribe(selectType =>
                        {
                            viewModel.OnClickSuccessPopupButton();
                        }).AddTo(this);
                }).AddTo(this);
            #endregion

            #region 加入人数達成のため加入できなかった時のポップアップ
            // Popup 198 uses the capacity text with the guild name in yellow markup. Any button
            // refreshes the lists, then closes every popup with CloseAll started as a coroutine on
            // this card. That coroutine stops if this card is destroyed or deactivated first.
            viewModel.ShowAcceptMemberCapacityFailurePopup
                .Subscribe(_ =>
                {
                    // 受入失敗共通ポップアップの表示用パラメータを指定する
                    SetShowFailurePopupParameter(POPUP_ACCEPT_MEMBER_CAPACITY_FAILURE, viewModel.CardData.Name);

                    // 共通ポップアップの選択ボタンのイベントを購読する
                    SubscribePopUpSelectButton(POPUP_ACCEPT_MEMBER_CAPACITY_FAILURE)
                        .Subscribe(selectType =>
                        {
                            // 画面リストの状態の再読み込み及びギルドNoticeの飾りアイコンの状態更新
                            viewModel.RefreshListsAndNoticeIcon();
                            // ギルドスカウト詳細ポップアップを閉じる
                            StartCoroutine(PopupController.Instance.CloseAll());
                        }).AddTo(this);
                }).AddTo(this);
            #endregion 

            #region 加入失敗時のポップアップ
            // Popup 199 has a fixed body with no {0} placeholder, so the guild name passed to
            // string.Format does not appear. The button handling matches the 198 branch.
            viewModel.ShowAcceptFailurePopup
                .Subscribe(_ =>
                {
                    // 受入失敗共通ポップアップの表示用パラメータを指定する
                    SetShowFailurePopupParameter(POPUP_ACCEPT_FAILURE, viewModel.CardData.Name);

                    // 共通ポップアップの選択ボタンのイベントを購読する
                    SubscribePopUpSelectButton(POPUP_ACCEPT_FAILURE)
                        .Subscribe(selectType =>
                        {
                            // 画面リストの状態の再読み込み及びギルドNoticeの飾りアイコンの状態更新
                            viewModel.RefreshListsAndNoticeIcon();
                            // ギルドスカウト詳細ポップアップを閉じる
                            StartCoroutine(PopupController.Instance.CloseAll());
                        }).AddTo(this);
                }).AddTo(this);
            #endregion

            #region 拒否確認ポップアップ
            // Reject confirm is fixed to popup 200. Its button and parameter helpers take no id,
            // unlike the accept-confirm helpers.
            viewModel.ShowConfirmRejectPopup
                .Subscribe(_ =>
                {
                    // 拒否確認共通ポップアップのボタンイベントをバインドする
                    SetShowConfirmRejectPopupButton(viewModel);

                    // 拒否確認共通ポップアップの表示用パラメータを指定する
                    SetShowConfirmRejectPopupParameter(viewModel.CardData.Name);
                }).AddTo(this);
            #endregion

            #region 拒否成功ポップアップ
            // Popup 201. After the refresh, closing goes through PopupController's
            // CloseAllStartAsCoroutine, not through StartCoroutine(CloseAll()) on this card as in
            // the two accept-failure branches.
            viewModel.ShowRejectSuccessPopup
                .Subscribe(_ =>
                {
                    // 拒否成功共通ポップアップの表示用パラメータを指定する
                    SetShowSuccessRejectPopupParameter(viewModel.CardData.Name);

                    // 拒否成功共通ポップアップの選択ボタンのイベントを購読する
                    SubscribePopUpSelectButton(POPUP_SUCCESS_REJECT)
                        .Subscribe(selectType =>
                        {
                            // 画面リストの状態の再読み込み及びギルドNoticeの飾りアイコンの状態更新
                            viewModel.RefreshListsAndNoticeIcon();
                            // ギルドスカウト詳細ポップアップを閉じる
                            PopupController.Instance.CloseAllStartAsCoroutine();
                        }).AddTo(this);
                }).AddTo(this);
            #endregion

            #region 拒否失敗時のポップアップ
            // POPUP_FAILURE_REJECT is 199, the same id as POPUP_ACCEPT_FAILURE. Reject failure
            // therefore opens the same popup with the same fixed text as accept failure; only the
            // closing call differs.
            viewModel.ShowRejectFailPopup
                .Subscribe(_ =>
                {
                    // 受入失敗共通ポップアップの表示用パラメータを指定する
                    SetShowFailurePopupParameter(POPUP_FAILURE_REJECT, viewModel.CardData.Name);

                    // 共通ポップアップの選択ボタンのイベントを購読する
                    SubscribePopUpSelectButton(POPUP_FAILURE_REJECT)
                        .Subscribe(selectType =>
                        {
                            // 画面リストの状態の再読み込み及びギルドNoticeの飾りアイコンの状態更新
                            viewModel.RefreshListsAndNoticeIcon();
                            // ギルドスカウト詳細ポップアップを閉じる
                            PopupController.Instance.CloseAllStartAsCoroutine();
                        }).AddTo(this);
                }).AddTo(this);
            #endregion 
        }
        #endregion 

        #region ギルドスカウト共通ポップアップ表示 
        #region   SetShowConfirmAcceptPopupButton
        /// <summary>
        /// Any choice other than Button2 closes only the top popup and sends nothing.
        /// </summary>
        private void SetShowConfirmAcceptPopupButton(int popupID, IGuildScoutCardViewModel viewModel)
        {
            // 共通ポップアップの選択ボタンのイベントを購読する
            SubscribePopUpSelectButton(popupID)
                .Subscribe(selectType =>
                {
                    // Button2以外は無視する
                    if (selectType != CommonPopup.SelectType.Button2) 
                    {
                        // The Close coroutine runs on this card, so it stops if the card is
                        // destroyed or deactivated before it finishes.
                        StartCoroutine(PopupController.Instance.Close());
                        return;
                    }
                    // 受入ボタンDB送信処理
                    viewModel.OnClickAcceptPopupButton(popupID);

                }).AddTo(this);
        }
        #endregion  SetShowConfirmAcceptPopupButton

        #region   SetShowConfirmAcceptPopupParameter
        private void SetShowConfirmAcceptPopupParameter(int popupID,string bodyText, string cardName)
        {
            // 共通ポップアップの取得
            CommonPopupTransition commonPopup = PopupController.Instance.GetCommonPopupTransition(popupID);
            // The text is written into the Config of the transition fetched by id, so it must be
            // set each time, before the popup with that id displays it.
            commonPopup.Config.BodyText = string.Format(bodyText, cardName);
            commonPopup.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE3);
        }
        #endregion  SetShowConfirmAcceptPopupParameter

        #region   SetShowSuccessPopupParameter
        /// <summary>
        /// Popup 197 gets the name in yellow markup and CommonSE1 on Button1. This branch is the
        /// only one that uses CommonSE1.
        /// </summary>
        private void SetShowSuccessPopupParameter(string cardName)
        {
            // 共通ポップアップの取得
            CommonPopupTransition commonPopup = PopupController.Instance.GetCommonPopupTransition(POPUP_ACCEPT_SUCCESS);
            // 文章の変更
            commonPopup.Config.BodyText = string.Format(POPUP_ACCEPT_SUCCESS_BODY_FORMAT, cardName);
            // ボタンの効果音
            commonPopup.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE1);
        }
        #endregion  SetShowSuccessPopupParameter

        #region   Member Capacity Failure PopupParameter
        /// <summary>
        /// Chooses the body by id. 199, which is the value of both the accept-failure and
        /// reject-failure constants, gets the fixed text with no placeholder. Any other id, which
        /// among the callers here is only 198, gets the capacity text with the name inserted. Every
        /// failure popup gets CommonSE2 on Button1.
        /// </summary>
        private void SetShowFailurePopupParameter(int popupID, string cardName)
        {
            // ギルドの所属人数が最大に達している場合の失敗、加入失敗時のポップアップ
            string memberCapacityFailure = popupID == POPUP_ACCEPT_FAILURE || popupID == POPUP_FAILURE_REJECT
                                         ? POPUP_ACCEPT_FAILUREF_BODY_FORMAT
                                         : POPUP_ACCEPT_MEMBER_CAPACITY_FAILURE_BODY_FORMAT;
            // 共通ポップアップの取得
            CommonPopupTransition commonPopup = PopupController.Instance.GetCommonPopupTransition(popupID);
            // 文章の変更
            commonPopup.Config.BodyText = string.Format(memberCapacityFailure, cardName);
            // ボタンの効果音
            commonPopup.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2);
        }
        #endregion  SetShowFailurePopupParameter

        #region   SetShowConfirmRejectPopupButton
        /// <summary>
        /// Only Button2 sends the reject request; any other choice closes just the top popup.
        /// </summary>
        private void SetShowConfirmRejectPopupButton(IGuildScoutCardViewModel viewModel)
        {
            // 共通ポップアップの選択ボタンのイベントを購読する
            SubscribePopUpSelectButton(POPUP_CONFIRM_REJECT)
                .Subscribe(selectType =>
                {
                    // Button2以外は無視する
                    if (selectType != CommonPopup.SelectType.Button2) 
                    {
                        // Same cancel handling as the accept confirm: only the top popup closes,
                        // through a coroutine owned by this card, and the view model is not told.
                        StartCoroutine(PopupController.Instance.Close());
                        return;
                    }
                    // 拒否ボタンDB送信処理
                    viewModel.OnClickRejectPopupButton();

                }).AddTo(this);
        }
        #endregion  SetShowConfirmRejectPopupButton

        #region   SetShowConfirmRejectPopupParameter
        /// <summary>
        /// Popup 200 gets the name in yellow markup and Button1 gets CommonSE3.
        /// </summary>
        private void SetShowConfirmRejectPopupParameter(string cardName)
        {
            // 共通ポップアップの取得
            CommonPopupTransition commonPopup = PopupController.Instance.GetCommonPopupTransition(POPUP_CONFIRM_REJECT);
            commonPopup.Config.BodyText = string.Format(POPUP_CONFIRM_REJECT_BODY_FORMAT, cardName);
            commonPopup.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE3);
        }
        #endregion  SetShowConfirmRejectPopupParameter

        #region   SetShowSuccessRejectPopupParameter
        /// <summary>
        /// Popup 201 gets the name in yellow markup. Button1 gets CommonSE2, the same sound the
        /// failure popups use.
        /// </summary>
        private void SetShowSuccessRejectPopupParameter(string cardName)
        {
            // 共通ポップアップの取得
            CommonPopupTransition commonPopup = PopupController.Instance.GetCommonPopupTransition(POPUP_SUCCESS_REJECT);
            // 文章の変更
            commonPopup.Config.BodyText = string.Format(POPUP_SUCCESS_REJECT_BODY_FORMAT, cardName);
            // ボタンの効果音
            commonPopup.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2);
        }
        #endregion  SetShowSuccessRejectPopupParameter

        #region   SubscribePopUpSelectButton
        /// <summary>
        /// Wraps the coroutine PopupController.OpenCommonPopup, which yields an IObservable of the
        /// chosen button, into one stream of SelectType. The sequence is cold, so the popup opens
        /// each time it is subscribed and not before. Each caller here subscribes exactly once for
        /// each opening it wants.
        /// </summary>
        private IObservable<CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID)
        {
            // Passing true lets null yields act as waits for the next frame (UniRx's
            // nullAsNextUpdate). SelectMany flattens the yielded observable, so subscribers
            // receive the button choice itself instead of a nested stream.
            return Observable.FromCoroutineValue<IObservable<CommonPopup.SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID), true)
                .SelectMany(x => x);
        }
        #endregion  SubscribePopUpSelectButton

        #endregion 

        #endregion
    }
}
