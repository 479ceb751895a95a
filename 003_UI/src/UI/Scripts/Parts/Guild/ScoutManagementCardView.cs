/*
 * Fills one row of the outgoing scout list with the scouted player's thumbnail, a General emblem,
 * name, rank and last login, and runs the scout cancel flow through common popups. Clicks go to
 * the view model: the row calls the user data's OnClick, and the cancel button calls
 * OnClickCancelButton. The view model replies on ShowConfirmCancelPopup, ShowSuccessPopup or
 * ShowFailurePopup, and each emission opens the matching popup, writes its text and handles the
 * choice. Subscriptions are tied to this component with AddTo.
 */
using System;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Guild
{
    public class ScoutManagementCardView : MonoBehaviour
    {
        /// <summary>
        /// Popup IDs; each is used to fetch the transition whose config is written and again to
        /// open that popup.
        /// </summary>
        private const int POPUP_CONFIRM_CANCEL = 177;
        private const int POPUP_SUCCESS = 178;
        private const int POPUP_FAILURE = 199;
        private const string POPUP_CONFIRM_CANCEL_BODY_FORMAT = "{0}　さんの\nスカウトを取り消しします。\n本当によろしいでしょうか？";
        private const string POPUP_SUCCESS_BODY_FORMAT = "{0}　さんの\nスカウトを取り消ししました。";
        /// <summary>
        /// Fixed failure text, shown without the player's name.
        /// </summary>
        private const string FAIL_GUILD_CANCEL_SCOUT_POPUP_ID_TEXT_FORMAT = "既に存在しないスカウトです";

        //ユーザーサムネイル
        [SerializeField, Header("ユーザーサムネイル")]
        private Image _userIconImage;

        //エンブレム
        [SerializeField, Header("エンブレム")]
        private Image _guildPostIconImage;

        //ユーザー名
        [SerializeField, Header("ユーザー名")]
        private Text _userNameText;

        //ユーザーランク
        [SerializeField, Header("ユーザーランク")]
        private Text _userRankText;

        //最終ログイン
        [SerializeField, Header("最終ログイン")]
        private Text _lastLoginText;

        //取消ボタン
        [SerializeField, Header("取消ボタン")]
        private Button _cancelButton;

        //ボタンイベントの対象オブジェクト
        [SerializeField, Header("ボタンイベントの対象オブジェクト")]
        private Button _buttonObject;
        
        public void Bind(IScoutManagementCardViewModel viewModel)
        {
            UserThumbnailCommonLoader.Load(viewModel.UserData.IconResourceID)
                .Subscribe(sprite =>
                {
                    _userIconImage.sprite = sprite;
                    _userIconImage.gameObject.SetActive(true);
                })
                .AddTo(this);
            // The emblem is always loaded for GuildPost.General, whatever post the player's data
            // holds.
            CommonIconLoader.LoadGuildPostIconImage(GuildPost.General)
                .Subscribe(sprite =>
                {
                    _guildPostIconImage.sprite = sprite;
                    _guildPostIconImage.gameObject.SetActive(true);
                })
                .AddTo(this);
            _userNameText.text = viewModel.UserData.Name;
            _userRankText.text = viewModel.UserData.Rank.ToString();
            viewModel.UserData.LastLoginTimeSpan.Subscribe(time =>
            {
                LoginDate.SetLastLoginText(time, _lastLoginText);
            }).AddTo(this);

            _buttonObject.OnClickAsObservable()
                .Subscribe(_ => viewModel.UserData.OnClick())
                .AddTo(this);
            _cancelButton.OnClickAsObservable()
                .Subscribe(_ => viewModel.OnClickCancelButton())
                .AddTo(this);
            SubscribeOpenPopupIfNeeded(viewModel);
        }

        private void SubscribeOpenPopupIfNeeded(IScoutManagementCardViewModel viewModel)
        {
            // Opens the confirm popup and sets its body to the player's name; unlike the success
            // and failure popups, its first button's sound is left unchanged here.
            viewModel.ShowConfirmCancelPopup.Subscribe(_ =>
            {
                SetShowConfirmCancelPopupButton(viewModel);
                SetShowConfirmCancelPopupParameter(viewModel.UserData.Name);
            }).AddTo(this);

            // Success and failure both end with CloseAllStartAsCoroutine on any selection, closing
            // every open popup instead of only this one.
            viewModel.ShowSuccessPopup.Subscribe(_ =>
            {
                SetShowSuccessPopupParameter(viewModel.UserData.Name);
                SubscribePopUpSelectButton(POPUP_SUCCESS)
                    .Subscribe(selectType =>
                    {
                        PopupController.Instance.CloseAllStartAsCoroutine();
                    })
                    .AddTo(this);
            }).AddTo(this);
            
            viewModel.ShowFailurePopup.Subscribe(_ =>
            {
                SetShowFailurePopupParameter();
                SubscribePopUpSelectButton(POPUP_FAILURE)
                    .Subscribe(selectType =>
                    {
                        PopupController.Instance.CloseAllStartAsCoroutine();
                    })
                    .AddTo(this);
            }).AddTo(this);
        }
        
        private void SetShowConfirmCancelPopupButton(IScoutManagementCardViewModel viewModel)
        {
            SubscribePopUpSelectButton(POPUP_CONFIRM_CANCEL)
                .Subscribe(selectType =>
                {
                    // Button1 confirms and asks the view model to cancel the scout, which later
                    // answers on the success or failure stream; other choices close only this
                    // popup.
                    if (selectType == CommonPopup.SelectType.Button1)
                    {
                        viewModel.OnClickCancelPopupButton();
                    }
                    else
                    {
                        // The close coroutine runs on this card, so Unity stops it if the card's
                        // GameObject is disabled or destroyed before it finishes.
                        StartCoroutine(PopupController.Instance.Close());
                    }
                })
                .AddTo(this);
        }

        private void SetShowConfirmCancelPopupParameter(string name)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_CONFIRM_CANCEL);
            transition.Config.BodyText = String.Format(POPUP_CONFIRM_CANCEL_BODY_FORMAT, name);
        }

        private void SetShowSuccessPopupParameter(string name)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_SUCCESS);
            transition.Config.BodyText = String.Format(POPUP_SUCCESS_BODY_FORMAT, name);
            transition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(Settings.Sound.CommonSoundType.CommonSE2);
        }

        private void SetShowFailurePopupParameter()
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_FAILURE);
            transition.Config.BodyText = FAIL_GUILD_CANCEL_SCOUT_POPUP_ID_TEXT_FORMAT;
            transition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>().SetSoundType(Settings.Sound.CommonSoundType.CommonSE2);
        }
        
        /// <summary>
        /// Opening is lazy: the coroutine starts when the result is subscribed, yields the popup's
        /// selection stream, and SelectMany passes each SelectType through. Subscribing twice opens
        /// the popup twice.
        /// </summary>
        private IObservable<CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return Observable.FromCoroutineValue<IObservable<CommonPopup.SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID))
                .SelectMany(x => x);
        }
    }
}
