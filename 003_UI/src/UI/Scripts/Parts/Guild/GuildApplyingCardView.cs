/*
 * Shows one guild the player has applied to and handles withdrawing that application. Bind fills
 * in the texts, loads three icons asynchronously and colours the member count. It also forwards
 * the cancel button to the view model. The view model then raises popup requests; the view opens
 * the matching common popup by ID, fills its body with the guild name and reports the pressed
 * button back. Every subscription is tied to this component with AddTo, so it lasts until the
 * GameObject is destroyed.
 */
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Guild
{
    public class GuildApplyingCardView : MonoBehaviour
    {
        // 未所属メンバー数上限
        private const int GUILD_MEMBER_MAX_COUNT = 30;

        // ギルド申請取り消し確認ポップアップID
        private const int POPUP_CONFIRM_CANCEL_APPLICATION = 209;

        // ギルド申請取り消し成功ポップアップID
        private const int POPUP_SUCCESS = 210;

        // ギルド申請取り消し失敗ポップアップ
        private const int POPUP_FAILURE = 214;

        // 未所属エントリー削除済みポップアップ
        private const int POPUP_ENTRY_DONT_EXISTS_FAILURE = 170;

        // ギルド申請取り消し確認ポップアップ本文
        private const string POPUP_CONFIRM_CANCEL_BODY_FORMAT = "{0}　への\nギルド加入申請を取り消しますか？";

        // ギルド申請取り消し成功ポップアップ本文
        private const string POPUP_SUCCESS_BODY_FORMAT = "{0}　への\nギルド加入申請を取り消しました。";

        // ギルド申請取り消し失敗ポップアップ本文
        private const string POPUP_FAILURE_BODY_FORMAT = "{0}に\n既に加入しているため\nギルド加入申請取消に失敗しました。";

        // 通常のテキストカラー
        private const string STANDARD_COLOR = "#FFFFFF";

        // ギルドメンバー数が上限に達した際のテキストカラー
        private const string MAX_COLOR = "#FFEE33FF";

        [SerializeField]
        [Header("ギルドアイコン")]
        private Image _guildIcon;

        [SerializeField]
        [Header("ギルド共通アイコン")]
        private Image _commonGuildIcon;

        [SerializeField]
        [Header("ギルド名")]
        private Text _guildName;

        [SerializeField]
        [Header("ギルドマスターエンブレム")]
        private Image _guildPositionIcon;

        [SerializeField]
        [Header("ギルドマスター名")]
        private Text _guildeMasterName;

        /// <summary>
        /// SetMemberCountText later rewrites this text and also sets its colour.
        /// </summary>
        [SerializeField]
        [Header("メンバー数テキスト")]
        private Text _guildMemberNumberCurrent;

        [SerializeField]
        [Header("申請取り消しボタン")]
        private Button _applicationCancelButton;

        /// <summary>
        ///     ビューとの結びつけ
        /// </summary>
        /// <param name="viewModel"></param>
        public void Bind(IGuildApplyingCardViewModel viewModel)
        {
            // Each icon is loaded asynchronously, so the texts below are filled before any sprite
            // arrives.
            SetGuildListCardImage(viewModel);
            _guildName.text = viewModel.CardData.Name;
            _guildeMasterName.text = viewModel.CardData.MasterName;
            _guildMemberNumberCurrent.text = viewModel.CardData.MemberNumber.ToString();

            // ボタン機能
            _applicationCancelButton.OnClickAsObservable(GUILD_MEMBER_MAX_COUNT)
                .Subscribe(_ => viewModel.OnClickApplicationCancelButton())
                .AddTo(this);

            // ギルドメンバー設定
            SetMemberCountText(viewModel.CardData.MemberNumber);

            // ポップアップを開く処理の登録
            SubscribeOpenPopupIfNeeded(viewModel);
        }

        /// <summary>
        ///     ギルド画像の設定
        /// </summary>
        private void SetGuildListCardImage(IGuildApplyingCardViewModel viewModel)
        {
            // Each image is activated only when its sprite is delivered, so while a load is
            // pending it keeps the state it had in the prefab.
            GuildIconLoader.LoadGuildIconImage(viewModel.CardData.IconResourceID)
                .Subscribe(Sprite =>
                {
                    _guildIcon.sprite = Sprite;
                    _guildIcon.gameObject.SetActive(true);
                })
                .AddTo(this);
            CommonIconLoader.LoadGuildNameIcon()
                .Subscribe(Sprite =>
                {
                    _commonGuildIcon.sprite = Sprite;
                    _commonGuildIcon.gameObject.SetActive(true);
                })
                .AddTo(this);
            // The post icon is always the master emblem, which matches the master name shown on
            // the card.
            CommonIconLoader.LoadGuildPostIconImage(GuildPost.Master)
                .Subscribe(Sprite =>
                {
                    _guildPositionIcon.sprite = Sprite;
                    _guildPositionIcon.gameObject.SetActive(true);
                })
                .AddTo(this);
        }

        /// <summary>
        ///     メンバー数テキストの設定
        /// </summary>
        private void SetMemberCountText(uint memberCount)
        {
            _guildMemberNumberCurrent.text = memberCount.ToString();
            // Only an exact match counts: 30 gives "#FFEE33FF", while 29 and 31 give white.
            var color =
                memberCount == GUILD_MEMBER_MAX_COUNT
                    ? MAX_COLOR
                    : STANDARD_COLOR; // メンバー数が30(Max)である場合は数値を金色で表示
            _guildMemberNumberCurrent.color = new HtmlColor(color);
        }

        /// <summary>
        ///     ポップアップを開く処理の登録
        /// </summary>
        /// <param name="viewModel"></param>
        private void SubscribeOpenPopupIfNeeded(IGuildApplyingCardViewModel viewModel)
        {
            //確認ポップアップを表示
            viewModel.ShowConfirmCancelApplicationPopup.Subscribe(_ =>
            {
                // Subscribing here opens the confirm popup; its body text is written straight
                // afterwards.
                SetShowConfirmCancelPopupButton(viewModel);
                SetShowConfirmCancelPopupParameter(viewModel.CardData.Name);
            }).AddTo(this);

            //ギルド申請取り消し成功ポップアップを表示
            viewModel.ShowSuccessPopup.Subscribe(_ =>
            {
                // The body text and button sound are set before SubscribePopUpSelectButton opens
                // the popup.
                SetShowSuccessPopupParameter(viewModel.CardData.Name);
                SubscribePopUpSelectButton(POPUP_SUCCESS)
                    .Subscribe(selectType =>
                    {
                        // The success popup is closed here before the view model is told it was
                        // dismissed.
                        PopupController.Instance.CloseStartAsCoroutine();
                        viewModel.OnClickCloseButtonOfSuccessPopup();
                    }).AddTo(this);
            }).AddTo(this);

            //ギルド申請取り消し失敗ポップアップを表示
            viewModel.ShowFailurePopup.Subscribe(_ =>
            {
                // Nothing closes the failure popup here; any button press is passed to the view
                // model, which must handle it.
                SetShowFailurePopupParameter(viewModel.CardData.Name);
                SubscribePopUpSelectButton(POPUP_FAILURE)
                    .Subscribe(selectType => { viewModel.OnClickFaiurePopupButton(); }).AddTo(this);
            }).AddTo(this);

            //未所属エントリー削除済みポップアップを表示し、閉じる際に全ポップアップを閉じる
            viewModel.ShowEntryDoesNotExistPopup.Subscribe(_ =>
            {
                // No body text is set, so this popup shows its configured text, and any press
                // closes every open popup rather than only this one.
                SubscribePopUpSelectButton(POPUP_ENTRY_DONT_EXISTS_FAILURE)
                    .Subscribe(selectType => { PopupController.Instance.CloseAllStartAsCoroutine(); }).AddTo(this);
            }).AddTo(this);
        }

        /// <summary>
        ///     ギルド申請取り消し確認ポップアップのボタン設定
        /// </summary>
        /// <param name="viewModel"></param>
        private void SetShowConfirmCancelPopupButton(IGuildApplyingCardViewModel viewModel)
        {
            // Each confirm request adds another subscription, which stays alive until this
            // component is destroyed.
            SubscribePopUpSelectButton(POPUP_CONFIRM_CANCEL_APPLICATION)
                .Subscribe(selectType =>
                {
                    // ポップアップのcloseは、非同期処理を挟む関係で先に実行
                    PopupController.Instance.CloseStartAsCoroutine();

                    // ポップアップのButton1が押されたかで処理を分岐
                    switch (selectType)
                    {
                        case CommonPopup.SelectType.Button1:
                            // Only Button1 withdraws the request; other select types fall
                            // through with no action.
                            viewModel.OnClickCancelPopupButton();
                            break;
                    }
                }).AddTo(this);
        }

        /// <summary>
        ///     ギルド申請取り消し確認ポップアップの本文 set
        /// </summary>
        private void SetShowConfirmCancelPopupParameter(string name)
        {
            var popupTransition =
                PopupController.Instance.GetCommonPopupTransition(POPUP_CONFIRM_CANCEL_APPLICATION);
            popupTransition.Config.BodyText = string.Format(POPUP_CONFIRM_CANCEL_BODY_FORMAT, name);
        }

        /// <summary>
        ///     ギルド申請取り消し成功ポップアップの本文 set
        /// </summary>
        private void SetShowSuccessPopupParameter(string name)
        {
            var popupTransition = PopupController.Instance.GetCommonPopupTransition(POPUP_SUCCESS);
            popupTransition.Config.BodyText = string.Format(POPUP_SUCCESS_BODY_FORMAT, name);
            // Sets the sound type on Button1's ButtonController, taken from the button prefab in
            // the popup config, before the popup is opened.
            popupTransition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>()
                .SetSoundType(CommonSoundType.CommonSE2);
        }

        /// <summary>
        ///     ギルド申請取り消し失敗ポップアップの本文 set
        /// </summary>
        private void SetShowFailurePopupParameter(string name)
        {
            var popupTransition =
                PopupController.Instance.GetCommonPopupTransition(POPUP_FAILURE);
            popupTransition.Config.BodyText = string.Format(POPUP_FAILURE_BODY_FORMAT, name);
        }

        /// <summary>
        ///     選択されたポップアップボタンを observe to popup UI
        /// </summary>
        /// <param name="popupID">選択するポップアップのID</param>
        private IObservable<CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID)
        {
            // The popup opens only on subscription. The coroutine yields an observable of button
            // selections, and SelectMany flattens it so that subscribers receive the
            // CommonPopup.SelectType values directly.
            return Observable.FromCoroutineValue<IObservable<CommonPopup.SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID))
                .SelectMany(x => x);
        }
    }
}
