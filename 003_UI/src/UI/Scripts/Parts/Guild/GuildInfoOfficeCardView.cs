/*
 * Drives one guild card: it binds a guild-information sub-view and shows the scout-accept,
 * join-request or request-cancel button from the view model's state. It routes each button's
 * clicks back to the view model. The view model's Show… observables then drive a set of common
 * popups fetched by ID from PopupController: each handler writes the popup's body text (sometimes
 * also a button sound), opens it and waits for the player's choice. Confirmation popups pass only
 * a Button2 choice back to the view model. Result popups close themselves and may refresh, transit
 * or notify the view model. Every subscription, including the one made each time a popup opens, is
 * disposed with this component through AddTo(this).
 */
using System;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Utils;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Parts.Guild
{
    /// <summary>
    /// Bind is the only entry point. Calling it again adds a second full set of subscriptions
    /// instead of replacing the first, so each popup event would then open its popup twice.
    /// </summary>
    public class GuildInfoOfficeCardView : MonoBehaviour
    {
        /// <summary>
        /// Popup IDs passed to PopupController, both to fetch a popup's config and to open it. Each
        /// handler must use the same ID for both steps, or the text ends up on a different popup
        /// from the one shown.
        /// </summary>
        private const int SCOUT_ACCEPT_POPUP_ID = 195;
        private const int SCOUT_ACCEPT_POPUP_ID_IF_BELONG_GUILD = 196;
        private const int ACCEPT_SUCCESS_POPUP_ID = 197;
        private const int ACCEPT_MEMBER_CAPACITY_FAILURE_POPUP_ID = 198;
        private const int ACCEPT_FAILURE_POPUP_ID = 199;
        private const int JOIN_REQUEST_POPUP_ID = 206;
        private const int JOIN_REQUEST_SUCCESS_POPUP_ID = 207;
        private const int JOIN_REQUEST_SUCCESS_POPUP_ID_AUTO_APPROVAL = 215;
        private const int JOIN_REQUEST_FAILURE_POPUP_ID = 208;
        private const int REQUEST_CANCEL_POPUP_ID = 209;
        private const int REQUEST_SUCCESS_POPUP_ID = 210;
        private const int REQUEST_FAILURE_POPUP_ID = 214;
        private const int JOIN_REQUEST_PLAYER_CAPACITY_FAILURE_POPUP_ID = 213;
        private const int GUILD_MEMBER_CAPACITY_FAILURE_POPUP_ID = 220;
        private const int JOIN_REQUEST_CAPACITY_FAILURE_POPUP_ID = 223;
        private const int DISOLUTED_FAILURE_POPUP_ID = 205;
        private const int POPUP_ENTRY_DONT_EXISTS_FAILURE = 170;
        /// <summary>
        /// Body texts. Formats with {0} receive the guild name through String.Format. Those without
        /// a placeholder ignore the extra argument, so passing a name or String.Empty to them does
        /// no harm.
        /// </summary>
        private const string POPUP_ENTRY_DONT_EXISTS_FAILURE_BODY_FORMAT = "既に加入申請が存在しません。";
        private const string POPUP_CONFIRM_ACCEPT_BODY_FORMAT = "{0}　からの\nスカウトを受け入れますか？\n※受入ボタンを押下するとスカウト先のギルドに加入します";
        private const string POPUP_CONFIRM_ACCEPT_AFTER_WITHDRAWAL_BODY_FORMAT = "{0}　からの\nスカウトを受け入れますか？\n※現在入っているギルドは脱退になります";
        private const string POPUP_ACCEPT_SUCCESS_BODY_FORMAT = "<color=yellow>{0}</color>　からの\nスカウトを受け入れました。\nギルドへ加入しました！";
        private const string POPUP_ACCEPT_MEMBER_CAPACITY_FAILURE_BODY_FORMAT = "ギルドの所属人数が最大に達しているため\n<color=yellow>{0}</color>　からの\nスカウトを受け入れることができませんでした。";
        private const string POPUP_ACCEPT_FAILUREF_BODY_FORMAT = "既に存在しないスカウトです。";
        private const string POPUP_CONFIRM_JOIN_REQUEST_BODY_FORMAT = "<color=yellow>{0}</color>へ\nギルド加入申請を送信しますか？ \n<color=yellow>※自動承認ONのギルドの場合 \n送信ボタンを押すと加入できる状態のとき自動加入します</color>";
        private const string POPUP_JOIN_REQUEST_SUCCESS_BODY_FORMAT = "{0}　へ\nギルド加入申請を送信しました。";
        private const string POPUP_AUTO_JOIN_REQUEST_SUCCESS_BODY_FORMAT = "ギルドに加入しました！ \n<color=yellow>このギルドは自動承認のためギルドに自動加入しました</color>";
        private const string POPUP_JOIN_REQUEST_FAILURE_BODY_FORMAT = "既にギルドに所属しているため\n{0}　への\nギルド加入申請の送信に失敗しました。";
        private const string POPUP_PLAYER_CAPACITY_FAILURE = "ギルドの加入申請枠が最大に達しているため\n{0}　への\n加入申請を送ることができませんでした。";
        private const string POPUP_GUILD_MEMBER_CAPACITY_FAILURE_BODY_FORMAT = "ギルドメンバー数が超過しているため\n{0}　への\nギルド加入申請の送信に失敗しました。";
        private const string POPUP_JOIN_REQUEST_CAPACITY_FAILURE = "申請数が最大のため、\n{0}　への\nギルド加入申請に失敗しました。";
        private const string POPUP_DISOLUTED_FAILURE_BODY_FORMAT = "{0}\nが解散されているためギルド加入申請の送信に失敗しました。";
        private const string POPUP_CONFIRM_REQUEST_CANCEL_BODY_FORMAT = "{0}　への\nギルド加入申請を取り消しますか？";
        private const string POPUP_REQUEST_CANCEL_SUCCESS_BODY_FORMAT = "{0}　への\nギルド加入申請を取り消しました。";
        private const string POPUP_REQUEST_CANCEL_FAILURE_BODY_FORMAT = "{0}に\n既に加入しているため\nギルド加入申請取消に失敗しました。";
        /// <summary>
        /// Passed as the argument to every OnClickAsObservable call in SubscribeButton.
        /// </summary>
        private const int GUILD_MEMBER_MAX_COUNT = 30;
        private const string STANDARD_COLOR = "#FFFFFF";
        private const string MAX_COLOR = "#FFEE33FF";
        [SerializeField, Tooltip("ギルド情報Node")] NodeFactory _guildInformationPartNode;
        [SerializeField, Header("受入ボタン")] Button _acceptanceButton;
        [SerializeField, Header("加入申請ボタン")] Button _joinRecestButton;
        [SerializeField, Header("加入申請取り消しボタン")] Button _joinRecestCancelButton;

        /// <summary>
        /// Visibility is decided once here from the view model's current state and does not follow
        /// later changes. The popup subscriptions made afterwards stay live for this object's whole
        /// lifetime.
        /// </summary>
        public void Bind(IGuildInfoOfficeCardViewModel viewModel)
        {
            // Expects the node's instance to carry a GuildInformationView; if it has none,
            // GetComponent yields null and Bind throws before any button or popup is wired.
            _guildInformationPartNode.Instance.GetComponent<GuildInformationView>().Bind(viewModel.GuildInformationViewModel);
            SetShowButton(viewModel);
            SubscribeButton(viewModel);
            SubscribeScoutAcceptPopup(viewModel);
            SubscribeJoinRequestPopup(viewModel);
            SubscribeRequestCancel(viewModel);
        }

        /// <summary>状態に応じて各ボタンの表示を切り替える</summary>
        /// <param name="viewModel">ボタン表示の判定に使うViewModel</param>
        void SetShowButton(IGuildInfoOfficeCardViewModel viewModel)
        {
            // The accept button is shown exactly when this guild is scouting the player, and in
            // that case the join and cancel buttons are not touched at all.
            _acceptanceButton.gameObject.SetActive(viewModel.IsScoutingMe);
            if (viewModel.IsScoutingMe) return;
            //ギルド所属か
            if (viewModel.MyPost != GuildPost.None) return;
            // Only a player with GuildPost.None gets here; with any other post both join buttons
            // keep whatever active state they already had. Example: not requesting → cancel
            // hidden, join shown; requesting → the reverse.
            _joinRecestCancelButton.gameObject.SetActive(viewModel.IAmRequestingJoin);
            _joinRecestButton.gameObject.SetActive(!viewModel.IAmRequestingJoin);
        }

        /// <summary>各ボタンの処理を紐づける</summary>
        /// <param name="viewModel">各ボタンの処理を受けるViewModel</param>
        void SubscribeButton(IGuildInfoOfficeCardViewModel viewModel)
        {
            //受入ボタンのイベントを購読
            _acceptanceButton
                .OnClickAsObservable(GUILD_MEMBER_MAX_COUNT)
                .Subscribe(_ => viewModel.OnClickScoutAcceptButton())
                .AddTo(this);
            //加入申請ボタンのイベントを購読
            _joinRecestButton
                .OnClickAsObservable(GUILD_MEMBER_MAX_COUNT)
                .Subscribe(_ => viewModel.OnClickJoinRequestButton())
                .AddTo(this);
            //加入申請取り消しボタンのイベントを購読
            _joinRecestCancelButton
                .OnClickAsObservable(GUILD_MEMBER_MAX_COUNT)
                .Subscribe(_ => viewModel.OnClickJoinRequestCancelButton())
                .AddTo(this);
        }
        /// <summary>スカウト受入関連のポップアップの表示処理を紐づける</summary>
        /// <param name="viewModel">スカウト受入関連のポップアップの表示処理へのViewModel</param>
        void SubscribeScoutAcceptPopup(IGuildInfoOfficeCardViewModel viewModel)
        {
            // Chosen once, from MyPost at Bind time, and captured by both confirm handlers below.
            // GuildPost.None gives popup 195 with the plain accept text; any other post gives 196
            // with the text warning that the current guild will be left.
            var popupID = viewModel.MyPost==GuildPost.None ? SCOUT_ACCEPT_POPUP_ID: SCOUT_ACCEPT_POPUP_ID_IF_BELONG_GUILD;
            var bodyText = viewModel.MyPost == GuildPost.None ? POPUP_CONFIRM_ACCEPT_BODY_FORMAT: POPUP_CONFIRM_ACCEPT_AFTER_WITHDRAWAL_BODY_FORMAT;
            //スカウト受入確認ポップアップの表示イベントを購読する
            viewModel.ShowConfirmAcceptPopup
                .Subscribe(_ =>
                {
                    // Subscribing inside SetShowConfirmAcceptPopupButton already starts opening
                    // the popup; the body text with the guild name read from CardData at event
                    // time is written right after.
                    SetShowConfirmAcceptPopupButton(popupID, viewModel);
                    SetShowConfirmAcceptPopupParameter(popupID, bodyText, viewModel.CardData.Name);
                })
                .AddTo(this);
            //脱退後のスカウト受入確認ポップアップの表示イベントを購読する
            viewModel.ShowConfirmAcceptAfterWithdrawPopup
                .Subscribe(_ =>
                {
                    // Handled exactly like ShowConfirmAcceptPopup, with the popup and text fixed
                    // above, so which of the two events fires makes no difference to what is
                    // shown.
                    SetShowConfirmAcceptPopupButton(popupID, viewModel);
                    SetShowConfirmAcceptPopupParameter(popupID, bodyText, viewModel.CardData.Name);
                })
                .AddTo(this);
            //スカウトの受け入れ成功応答ダイアログ表示イベントを購読する
            viewModel.ShowSuccessPopup
                .Subscribe(_ =>
                {
                    // Text and Button1 sound are set before the popup opens; any choice then calls
                    // TransitToMyGuild, with no popup closing done here.
                    SetShowSuccessPopupParameter(viewModel.CardData.Name);
                    // SubscribePopUpSelectButton runs PopupController.OpenCommonPopup as a
                    // coroutine, takes the observable of the chosen button it yields and flattens
                    // it. Subscribing therefore both opens the popup and delivers the choice, and
                    // every event adds one more subscription owned by this object.
                    SubscribePopUpSelectButton(ACCEPT_SUCCESS_POPUP_ID).Subscribe(selectType =>
                    {
                        viewModel.TransitToMyGuild();
                    }).AddTo(this);
                })
                .AddTo(this);
            //スカウトの受け入れ失敗ポップアップ（ギルド所属人数上限）の表示イベントを購読する
            viewModel.ShowAcceptMemberCapacityFailurePopup
                .Subscribe(_ =>
                {
                    // With ID 198 the helper formats the member-limit text with the guild name and
                    // gives Button1 the CommonSE2 sound.
                    SetShowFailurePopupParameter(ACCEPT_MEMBER_CAPACITY_FAILURE_POPUP_ID, viewModel.CardData.Name);
                    SubscribePopUpSelectButton(ACCEPT_MEMBER_CAPACITY_FAILURE_POPUP_ID).Subscribe(selectType =>
                    {
                        // Closes all open popups, not only this one.
                        PopupController.Instance.CloseAllStartAsCoroutine();
                    }).AddTo(this);
                })
                .AddTo(this);
            //スカウトの受け入れ失敗ポップアップ（すでに受入後）の表示イベントを購読する
            viewModel.ShowAcceptFailurePopup
                .Subscribe(_ =>
                {
                    // With ID 199 the helper's text has no placeholder, so the guild name passed
                    // along is dropped by String.Format.
                    SetShowFailurePopupParameter(ACCEPT_FAILURE_POPUP_ID, viewModel.CardData.Name);
                    SubscribePopUpSelectButton(ACCEPT_FAILURE_POPUP_ID).Subscribe(selectType =>
                    {
                        // The only accept-failure path that asks the view model to refresh; this
                        // happens before the close-all starts.
                        viewModel.RefreshListAndNoticeIcon();
                        PopupController.Instance.CloseAllStartAsCoroutine();
                    }).AddTo(this);
                })
                .AddTo(this);
        }
        /// <summary>ギルド加入申請のポップアップの表示処理を紐づける</summary>
        /// <param name="viewModel">ギルド加入申請のポップアップの表示処理へのViewModel</param>
        void SubscribeJoinRequestPopup(IGuildInfoOfficeCardViewModel viewModel)
        {
            // Captured once at Bind. The result handlers below use this value, while the confirm
            // handler reads CardData.Name again each time its event fires.
            string GuildName = viewModel.CardData.Name;
            //ギルド加入申請の確認ポップアップの表示イベントを購読する
            viewModel.ShowConfirmJoinRequestPopup
                .Subscribe(set =>
                {
                    // Wires popup 206's choice handling first, then writes the confirmation body
                    // with the guild name.
                    SetShowConfirmRequestPopupButton(viewModel);
                    SetShowConfirmRequestPopupParameter(viewModel.CardData.Name);
                })
                .AddTo(this);
            //ギルド加入申請の応答ポップアップの表示イベントを購読する
            viewModel.ShowJoinRequestSuccessPopup
                .Subscribe(approval =>
                {
                    // The bool pushed by the event picks the popup. True gives 215 with a fixed
                    // auto-join text, where String.Empty only fills the helper's name parameter.
                    // False gives 207 with the guild name. Both branches then close and notify the
                    // view model in the same way.
                    if (approval)
                    {
                        SetShowRequestResultPopupParameter(JOIN_REQUEST_SUCCESS_POPUP_ID_AUTO_APPROVAL, POPUP_AUTO_JOIN_REQUEST_SUCCESS_BODY_FORMAT, String.Empty);
                        SubscribePopUpSelectButton(JOIN_REQUEST_SUCCESS_POPUP_ID_AUTO_APPROVAL).Subscribe(selectType =>
                        {
                            // The view model is called from the observable built from CloseAll, so
                            // the call follows the close sequence. The CloseAllStartAsCoroutine
                            // paths instead only start the close.
                            PopupController.Instance.CloseAll().ToObservable().Subscribe(x =>
                            {
                                viewModel.OnClickCloseButtonOfJoinRequestSuccessPopup();
                            }).AddTo(this);
                        }).AddTo(this);
                    }
                    else
                    {
                        SetShowRequestResultPopupParameter(JOIN_REQUEST_SUCCESS_POPUP_ID, POPUP_JOIN_REQUEST_SUCCESS_BODY_FORMAT, GuildName);
                        SubscribePopUpSelectButton(JOIN_REQUEST_SUCCESS_POPUP_ID).Subscribe(selectType =>
                        {
                            PopupController.Instance.CloseAll().ToObservable().Subscribe(x =>
                            {
                                viewModel.OnClickCloseButtonOfJoinRequestSuccessPopup();
                            }).AddTo(this);
                        }).AddTo(this);
                    }
                    
                })
                .AddTo(this);
            
            //ギルド加入申請の応答ポップアップ（失敗）の表示イベントを購読する
            viewModel.ShowJoinRequestFailurePopup
                .Subscribe(_ =>
                {
                    // The result helper sets Button1's sound to CommonSE1 here too, so failure
                    // popups in this method sound the same as the success ones.
                    SetShowRequestResultPopupParameter(JOIN_REQUEST_FAILURE_POPUP_ID, POPUP_JOIN_REQUEST_FAILURE_BODY_FORMAT, GuildName);
                    SubscribePopUpSelectButton(JOIN_REQUEST_FAILURE_POPUP_ID).Subscribe(selectType =>
                            PopupController.Instance.CloseAllStartAsCoroutine()
                        ).AddTo(this);
                })
                .AddTo(this);
            //ギルド加入申請の応答ポップアップ（失敗: PlayerCapacity）の表示イベントを購読する
            viewModel.ShowJoinRequestPlayerCapacityFailurePopup
                .Subscribe(_ =>
                {
                    // The player's own request limit is reached: any choice only closes all
                    // popups, and the view model is not told.
                    SetShowRequestResultPopupParameter(JOIN_REQUEST_PLAYER_CAPACITY_FAILURE_POPUP_ID, POPUP_PLAYER_CAPACITY_FAILURE, GuildName);
                        SubscribePopUpSelectButton(JOIN_REQUEST_PLAYER_CAPACITY_FAILURE_POPUP_ID).Subscribe(selectType =>
                        {
                            PopupController.Instance.CloseAllStartAsCoroutine();
                        }).AddTo(this);
                })
                .AddTo(this);
            //ギルド加入申請の応答ポップアップ（失敗: ギルドメンバー数上限）の表示イベントを購読する
            viewModel.ShowGuildMemberCapacityFailurePopup
                .Subscribe(_ =>
                {
                    // Member-limit failure. Unlike the other join failures, the choice closes only
                    // the top popup through CloseStartAsCoroutine.
                    SetShowRequestResultPopupParameter(GUILD_MEMBER_CAPACITY_FAILURE_POPUP_ID, POPUP_GUILD_MEMBER_CAPACITY_FAILURE_BODY_FORMAT, GuildName);
                    SubscribePopUpSelectButton(GUILD_MEMBER_CAPACITY_FAILURE_POPUP_ID).Subscribe(selectType =>
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                    }).AddTo(this);
                })
                .AddTo(this);
            //ギルド加入申請の応答ポップアップ（失敗: すでに申請している数上限）の表示イベントを購読する
            viewModel.ShowJoinRequestCapacityFailurePopup
                .Subscribe(_ =>
                {
                    SetShowRequestResultPopupParameter(JOIN_REQUEST_CAPACITY_FAILURE_POPUP_ID, POPUP_JOIN_REQUEST_CAPACITY_FAILURE, GuildName);
                    SubscribePopUpSelectButton(JOIN_REQUEST_CAPACITY_FAILURE_POPUP_ID).Subscribe(selectType =>
                    {
                        // The close is only started; the view model is notified right after,
                        // without waiting for it to finish.
                        PopupController.Instance.CloseAllStartAsCoroutine();
                        viewModel.OnClickJoinRequestCapacityFailureButton();
                    }).AddTo(this);
                })
                .AddTo(this);
            //ギルド加入申請の応答ポップアップ（失敗: 解散済みギルド）の表示イベントを購読する
            viewModel.ShowDisolutedFailurePopup
                .Subscribe(_ =>
                {
                    // The format puts the guild name on a line of its own before the dissolved
                    // message.
                    SetShowRequestResultPopupParameter(DISOLUTED_FAILURE_POPUP_ID, POPUP_DISOLUTED_FAILURE_BODY_FORMAT, GuildName);

                    SubscribePopUpSelectButton(DISOLUTED_FAILURE_POPUP_ID).Subscribe(selectType =>
                    {
                        PopupController.Instance.CloseAllStartAsCoroutine();
                        // Lets the view model react to the dissolved guild once the close-all has
                        // been started.
                        viewModel.OnClickDissolutionFailureButton();
                    }).AddTo(this);
                })
                .AddTo(this);
        }
        /// <summary>加入申請の取り消しのポップアップの表示イベントを購読する</summary>
        /// <param name="viewModel">加入申請の取り消しのポップアップへのViewModel</param>
        void SubscribeRequestCancel(IGuildInfoOfficeCardViewModel viewModel)
        {
            //ギルド加入申請取消の確認ポップアップの表示イベントを購読する
            viewModel.ShowConfirmRequestCancelPopup
                .Subscribe(set =>
                {
                    // Same pattern as the join confirmation: popup 209's Button2 calls
                    // OnClickRequestCancelButton, and the body is formatted with the current
                    // CardData.Name.
                    SetShowConfirmRequestCancelPopupButton(viewModel);
                    SetShowConfirmRequestCancelPopupParameter(viewModel.CardData.Name);
                })
                .AddTo(this);
            //ギルド加入申請取消の応答ポップアップの表示イベントを購読する
            viewModel.ShowRequestSuccessPopup
                .Subscribe(_ =>
                {
                    // True selects popup 210 and the cancel-success text. This helper sets no
                    // button sound, unlike the join result helper.
                    SetShowCancelResultPopupParameter(true, viewModel.CardData.Name);
                    SubscribePopUpSelectButton(REQUEST_SUCCESS_POPUP_ID).Subscribe(selectType =>
                    {
                        // As with join success, the view model is notified from the observable
                        // made from CloseAll.
                        PopupController.Instance.CloseAll().ToObservable().Subscribe(x =>
                        {
                            viewModel.OnClickCloseButonOfShowRequestSuccessPopup();
                        }).AddTo(this);
                    }).AddTo(this);
                })
                .AddTo(this);
            
            // Popup 170 with a fixed text saying the join request no longer exists; any choice
            // closes all popups.
            viewModel.ShowEntryDontNotExistsPopup
                .Subscribe(_ =>
                {
                    SetShowEntryDontExistFailurePopupParameter();
                    SubscribePopUpSelectButton(POPUP_ENTRY_DONT_EXISTS_FAILURE).Subscribe(selectType =>
                        {
                            PopupController.Instance.CloseAllStartAsCoroutine();
                        }).AddTo(this);
                })
                .AddTo(this);
            
            //ギルド加入申請取消の応答ポップアップ（失敗）の表示イベントを購読する
            viewModel.ShowRequestFailurePopup
                .Subscribe(_ =>
                {
                    // False selects popup 214, whose text says the cancel failed because the
                    // player already belongs to this guild. Any choice then transits to the
                    // player's guild, with no popup closing done here.
                    SetShowCancelResultPopupParameter(false, viewModel.CardData.Name);
                    SubscribePopUpSelectButton(REQUEST_FAILURE_POPUP_ID).Subscribe(selectType =>
                    {
                        viewModel.TransitToMyGuild();
                    }).AddTo(this);
                })
                .AddTo(this);
        }
        
        //スカウト受入関連のポップアップ初期化処理↓
        void SetShowConfirmAcceptPopupButton(int popupID, IGuildInfoOfficeCardViewModel viewModel)
        {
            SubscribePopUpSelectButton(popupID).Subscribe(selectType =>
            {
                //選択処理
                if (selectType != SelectType.Button2)
                {
                    // Both choices close the popup, but only Button2 passes the acceptance on to
                    // the view model.
                    PopupController.Instance.CloseStartAsCoroutine();
                }
                else
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                    // Reached only for Button2. The view model is called after the close has been
                    // started, not after it has finished.
                    viewModel.OnClickAcceptPopupButton();
                }
            }).AddTo(this);
        }
        /// <summary>
        /// Overwrites the BodyText of the config returned for popupID. Opening the popup is left to
        /// the caller.
        /// </summary>
        void SetShowConfirmAcceptPopupParameter(int popupID, string bodyText, string name)
        {
            CommonPopupTransition popup = PopupController.Instance.GetCommonPopupTransition(popupID);
            popup.Config.BodyText = String.Format(bodyText, name);
        }
        /// <summary>
        /// Popup 197: the guild name goes into the highlighted part of the text, and Button1 gets
        /// the CommonSE1 sound.
        /// </summary>
        void SetShowSuccessPopupParameter(string name)
        {
            CommonPopupTransition popup = PopupController.Instance.GetCommonPopupTransition(ACCEPT_SUCCESS_POPUP_ID);
            popup.Config.BodyText = String.Format(POPUP_ACCEPT_SUCCESS_BODY_FORMAT, name);
            popup.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE1);
        }
        /// <summary>
        /// The text is chosen from the ID. Example: 199 → the fixed "scout no longer exists" text;
        /// 198, or any other ID, → the member-limit text with the name in {0}. Button1 always gets
        /// CommonSE2.
        /// </summary>
        void SetShowFailurePopupParameter(int popupID, string name)
        {
            var bodyText = popupID == ACCEPT_FAILURE_POPUP_ID ? POPUP_ACCEPT_FAILUREF_BODY_FORMAT : POPUP_ACCEPT_MEMBER_CAPACITY_FAILURE_BODY_FORMAT;
            CommonPopupTransition popup = PopupController.Instance.GetCommonPopupTransition(popupID);
            popup.Config.BodyText = String.Format(bodyText, name);
            popup.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2);
        }
        //ギルド加入申請の応答ポップアップ初期化処理↓
        void SetShowConfirmRequestPopupButton(IGuildInfoOfficeCardViewModel viewModel)
        {
            SubscribePopUpSelectButton(JOIN_REQUEST_POPUP_ID).Subscribe(selectType =>
            {
                //選択処理
                if (selectType != SelectType.Button2)
                {
                    // Both choices close the popup, but only Button2 sends the join request.
                    PopupController.Instance.CloseStartAsCoroutine();
                }
                else
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                    // Only Button2 sends the join request, and only after the close has been
                    // started.
                    viewModel.OnClickJoinRequestPopupButton();
                }
            }).AddTo(this);
        }
        /// <summary>
        /// Fills popup 206 with the guild name; the text also warns that auto-approval guilds admit
        /// the player at once.
        /// </summary>
        void SetShowConfirmRequestPopupParameter(string name)
        {
            CommonPopupTransition popup = PopupController.Instance.GetCommonPopupTransition(JOIN_REQUEST_POPUP_ID);
            popup.Config.BodyText = String.Format(POPUP_CONFIRM_JOIN_REQUEST_BODY_FORMAT, name);
        }
        /// <summary>
        /// Shared by every join-request result popup, success or failure. A bodyText without {0}
        /// simply ignores name.
        /// </summary>
        void SetShowRequestResultPopupParameter(int popupID, string bodyText, string name)
        {
            CommonPopupTransition popup = PopupController.Instance.GetCommonPopupTransition(popupID);
            popup.Config.BodyText = String.Format(bodyText, name);
            popup.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE1);
        }
        //加入申請の取り消しのポップアップ初期化処理↓
        void SetShowConfirmRequestCancelPopupButton(IGuildInfoOfficeCardViewModel viewModel)
        {
            SubscribePopUpSelectButton(REQUEST_CANCEL_POPUP_ID).Subscribe(selectType =>
            {
                //選択処理
                if (selectType != SelectType.Button2)
                {
                    // Both choices close the popup, but only Button2 sends the cancel.
                    PopupController.Instance.CloseStartAsCoroutine();
                }
                else
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                    // Button2 asks the view model to cancel the request, after the close has been
                    // started.
                    viewModel.OnClickRequestCancelButton();
                }
            }).AddTo(this);
        }
        /// <summary>
        /// Formats the guild name into the cancel confirmation text for popup 209.
        /// </summary>
        void SetShowConfirmRequestCancelPopupParameter(string name)
        {
            CommonPopupTransition popup = PopupController.Instance.GetCommonPopupTransition(REQUEST_CANCEL_POPUP_ID);
            popup.Config.BodyText = String.Format(POPUP_CONFIRM_REQUEST_CANCEL_BODY_FORMAT, name);
        }
        /// <summary>
        /// One helper for both cancel outcomes: success → 210 with the cancel-done text, failure →
        /// 214 with the already-joined text.
        /// </summary>
        void SetShowCancelResultPopupParameter(bool success, string name)
        {
            var popupID = success ? REQUEST_SUCCESS_POPUP_ID : REQUEST_FAILURE_POPUP_ID;
            var bodyText = success ? POPUP_REQUEST_CANCEL_SUCCESS_BODY_FORMAT : POPUP_REQUEST_CANCEL_FAILURE_BODY_FORMAT;
            CommonPopupTransition popup = PopupController.Instance.GetCommonPopupTransition(popupID);
            popup.Config.BodyText = String.Format(bodyText, name);
        }

        /// <summary>
        /// The text has no placeholder, so it is assigned as it stands, without String.Format.
        /// </summary>
        void SetShowEntryDontExistFailurePopupParameter()
        {
            CommonPopupTransition popup = PopupController.Instance.GetCommonPopupTransition(POPUP_ENTRY_DONT_EXISTS_FAILURE);
            popup.Config.BodyText = (POPUP_ENTRY_DONT_EXISTS_FAILURE_BODY_FORMAT);
        }

        /// <summary>ポップアップを開き、選択されたボタンを返す</summary>
        UniRx.IObservable<SelectType> SubscribePopUpSelectButton(int popupID) =>
            Observable
                .FromCoroutineValue<UniRx.IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID), true)
                .SelectMany(x => x);
    }
}
