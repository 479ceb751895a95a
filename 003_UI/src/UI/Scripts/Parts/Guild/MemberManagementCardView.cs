/*
 * Fills one guild member row with the member's thumbnail, post emblem, name, rank and last-login
 * text, and runs the dismiss flow through common popups. Bind sends the row's clicks to the view
 * model, and the view model answers on its ShowConfirmDismissPopup and ShowSuccessPopup streams,
 * which this view turns into popups. The chain is: dismiss button, OnClickDismissButton, confirm
 * popup, Button1, OnClickDismissPopupButton, success popup, and finally the admin member list is
 * refreshed and the popup closed. Each subscription is tied to this component with AddTo, so it
 * ends when the GameObject is destroyed.
 */
using System;
using System.Collections.Generic;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UniRx.Diagnostics;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Guild
{
    public class MemberManagementCardView : MonoBehaviour
    {
        /// <summary>
        /// Popup IDs, each used twice: once with GetCommonPopupTransition to write the body text
        /// and button sound, and once with OpenCommonPopup to show that popup, so the two uses must
        /// match.
        /// </summary>
        private const int POPUP_CONFIRM_DISMISS = 165;
        private const int POPUP_SUCCESS = 166;
        /// <summary>
        /// Body texts where {0} is filled with the member's name from the card's user data.
        /// </summary>
        private const string POPUP_CONFIRM_DISMISS_BODY_FORMAT = "{0}　さんを\n除名します。\n本当によろしいでしょうか？";
        private const string POPUP_SUCCESS_BODY_FORMAT = "{0}　さんを\nギルドから除名しました。";

        //ユーザーサムネイル
        [SerializeField, Header("ユーザーサムネイル")]
        private Image _userIconImage;

        //マスターエンブレム
        [SerializeField, Header("マスターエンブレム")]
        private Image _guildMasterPostIcon;

        //サブマスターエンブレム
        [SerializeField, Header("サブマスターエンブレム")]
        private Image _guildSubMasterPostIcon;

        //一般エンブレム
        [SerializeField, Header("一般エンブレム")]
        private Image _guildGeneralPostIcon;

        //ユーザー名
        [SerializeField, Header("ユーザー名")]
        private Text _userNameText;

        //ユーザーランク
        [SerializeField, Header("ユーザーランク")]
        private Text _userRankText;

        //最終ログイン
        [SerializeField, Header("最終ログイン")]
        private Text _lastLoginText;

        //除名ボタン
        [SerializeField, Header("除名ボタン")]
        private Button _dissmissButton;

        //ボタンイベントの対象オブジェクト
        [SerializeField, Header("ボタンイベントの対象オブジェクト")]
        private Button _buttonObject;

        /// <summary>
        /// Each call adds new subscriptions on top of any earlier ones; the thumbnail image is
        /// shown only when the loaded sprite arrives.
        /// </summary>
        public void Bind(IMemberCardViewModel viewModel)
        {
            UserThumbnailCommonLoader.Load(viewModel.GuildCardUserDataViewModel.IconResourceID)
                .Subscribe(sprite =>
                {
                    _userIconImage.sprite = sprite;
                    _userIconImage.gameObject.SetActive(true);
                })
                .AddTo(this);
            var post = viewModel.GuildCardUserDataViewModel.Post;
            SetShowGuildPost(post);
            _userNameText.text = viewModel.GuildCardUserDataViewModel.Name;
            _userRankText.text = viewModel.GuildCardUserDataViewModel.Rank.ToString();
            // LastLoginTimeSpan is a stream, so the last-login text is rewritten each time it
            // pushes a new span.
            viewModel.GuildCardUserDataViewModel.LastLoginTimeSpan.Subscribe(time =>
            {
                LoginDate.SetLastLoginText(time, _lastLoginText);
            }).AddTo(this);
            _buttonObject.OnClickAsObservable()
                .Subscribe(_ => viewModel.GuildCardUserDataViewModel.OnClick())
                .AddTo(this);
            // The dismiss button is disabled for the guild master and for the player's own card: a
            // SubMaster whose GameUserID equals MyData's game user ID gets false, while a General
            // with another ID gets true. The click is still subscribed, but a non-interactable
            // Button raises no click.
            _dissmissButton.interactable =
                !(post == GuildPost.Master || viewModel.GameUserID.Value == Program.Scripts.Domains.MyData.MyData.GameUser.ID.Value);
            _dissmissButton.OnClickAsObservable()
                .Subscribe(_ => viewModel.OnClickDismissButton())
                .AddTo(this);
            // Popup wiring is set up in the same Bind as the dismiss click that makes the view
            // model emit.
            SubscribeOpenPopupIfNeeded(viewModel);
        }

        /// <summary>
        /// Hides every emblem except the one for post, then loads the post's sprite and shows that
        /// image again once it arrives; the dictionary picks which Image receives the sprite.
        /// </summary>
        private void SetShowGuildPost(GuildPost post)
        {
            var guildPostMap = new Dictionary<GuildPost, Image>
            {
                {GuildPost.Master, _guildMasterPostIcon},
                {GuildPost.SubMaster, _guildSubMasterPostIcon},
                {GuildPost.General, _guildGeneralPostIcon}
            };
            _guildMasterPostIcon.gameObject.SetActive(post == GuildPost.Master);
            _guildSubMasterPostIcon.gameObject.SetActive(post == GuildPost.SubMaster);
            _guildGeneralPostIcon.gameObject.SetActive(post == GuildPost.General);
            CommonIconLoader.LoadGuildPostIconImage(post).Subscribe(sprite =>
            {
                guildPostMap[post].sprite = sprite;
                guildPostMap[post].gameObject.SetActive(true);
            }).AddTo(this);
        }

        private void SubscribeOpenPopupIfNeeded(IMemberCardViewModel viewModel)
        {
            // Each emission opens the confirm popup, wires its buttons and writes the member's
            // name into its body and CommonSE3 into its first button's sound.
            viewModel.ShowConfirmDismissPopup.Subscribe(_ =>
            {
                SetShowConfirmDismissPopupButton(viewModel);
                SetShowConfirmDismissPopupParameter(viewModel.GuildCardUserDataViewModel.Name);
            }).AddTo(this);
            
            // The stream carries the updated member list; any selection on the success popup,
            // whichever button, hands that list to GuildMemberAdminTransition and closes through
            // that transition, so the admin screen shows the list without the dismissed member.
            viewModel.ShowSuccessPopup.Subscribe(guildMembers =>
            {
                SetShowSuccessPopupParameter(viewModel.GuildCardUserDataViewModel.Name);
                SubscribePopUpSelectButton(POPUP_SUCCESS)
                    .Subscribe(selectType =>
                    {
                        var transition = PopupController.Instance.GetTransition<GuildMemberAdminTransition>(); 
                        transition.UpdateGuildMemberList(guildMembers);
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition);
                    })
                    .AddTo(this);
            }).AddTo(this);
        }

        private void SetShowConfirmDismissPopupButton(IMemberCardViewModel viewModel)
        {
            SubscribePopUpSelectButton(POPUP_CONFIRM_DISMISS)
                .Subscribe(selectType =>
                {
                    // Button1 confirms and lets the view model perform the dismissal, which later
                    // leads to ShowSuccessPopup; any other selection only closes the popup.
                    if (selectType == CommonPopup.SelectType.Button1)
                    {
                        viewModel.OnClickDismissPopupButton();
                    }
                    else
                    {
                        PopupController.Instance.CloseStartAsCoroutine();
                    }
                })
                .AddTo(this);
        }

        private void SetShowConfirmDismissPopupParameter(string name)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_CONFIRM_DISMISS);
            transition.Config.BodyText = String.Format(POPUP_CONFIRM_DISMISS_BODY_FORMAT, name);
            transition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE3);
        }
        private void SetShowSuccessPopupParameter(string name)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_SUCCESS);
            transition.Config.BodyText = String.Format(POPUP_SUCCESS_BODY_FORMAT, name);
            transition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(CommonSoundType.CommonSE2);
        }

        /// <summary>
        /// OpenCommonPopup is a coroutine that yields an observable of the user's choice;
        /// FromCoroutineValue emits that yielded observable and SelectMany flattens it, so
        /// subscribers receive the SelectType. The popup opens only when the result is subscribed,
        /// and each subscription opens it again.
        /// </summary>
        private IObservable<CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return Observable.FromCoroutineValue<IObservable<CommonPopup.SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID))
                .SelectMany(x => x);
        }
    }
}
