/*
 * Shows one guild member in the sub-master change list: name, rank, thumbnail, post emblem and
 * last login. It offers either a release button or an appointment button. Bind wires everything
 * once. Button clicks go to the view model, and the view model answers through its Show…Popup
 * streams. Each emission writes the member's name into the body text of a numbered common popup,
 * then subscribes to that popup's button result and calls back into the view model. Confirmation
 * popups go ahead only on Button2; any other answer closes the popup. Every subscription is tied
 * to this GameObject through AddTo, so destroying the card stops them all.
 */
using System;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Guild
{
    public class SubMasterChangeCardView : MonoBehaviour
    {
        /// <summary>
        /// Popup IDs passed to PopupController. Each one pairs with the body format of the matching
        /// name below.
        /// </summary>
        const int POPUP_CHECK_RELEASE                      = 183;
        const int POPUP_RELEASE_SUCCESS                    = 184;
        const int POPUP_CHECK_APPOINTMENT_AND_RELEASE      = 185;
        const int POPUP_CHECK_APPOINTMENT                  = 186;
        const int POPUP_APPOINTMENT_SUCCESS                = 187;
        const int POPUP_APPOINTMENT_FAILURE                = 188;
        /// <summary>
        /// Each format takes the member's name as {0}. Only the appointment-and-release format also
        /// takes a second name, the current sub-master's, as {1}.
        /// </summary>
        const string POPUP_CHECK_RELEASE_BODY_FORMAT       = "{0}　さんを\nサブマスターから解除します。\n本当によろしいでしょうか？";
        const string POPUP_RELEASE_SUCCESS_BODY_FORMAT     = "{0}　さんを\nサブマスターから解除しました。";
        const string POPUP_CHECK_APPOINTMENT_AND_RELEASE_BODY_FORMAT = "{0}　さんを\nサブマスターに任命します。\n現在サブマスターである\n{1}　さんは\nサブマスターが解除されます。\n本当によろしいでしょうか？";
        const string POPUP_CHECK_APPOINTMENT_BODY_FORMAT   = "{0}　さんを\nサブマスターに任命します。\n本当によろしいでしょうか？";
        const string POPUP_APPOINTMENT_SUCCESS_BODY_FORMAT = "{0}　さんを\nサブマスターに任命しました。";
        const string POPUP_APPOINTMENT_FAILURE_BODY_FORMAT = "{0}　さんが\n既にギルドを脱退しているため\nサブマスターに任命することができませんでした。";

        [SerializeField, Header("ユーザープレート")]
        GameObject _userPlate = null;

        [SerializeField, Header("ユーザーサムネイル")]
        Image _userImage = null;

        [SerializeField, Header("マスターエンブレム")]
        Image _guildMasterIconImage = null;

        [SerializeField, Header("サブマスターエンブレム")]
        Image _subMasterImage = null;

        [SerializeField, Header("一般エンブレム")]
        Image _generalImage = null;

        [SerializeField, Header("ユーザー名テキスト")]
        Text _userNameText = null;

        [SerializeField, Header("ユーザーランクテキスト")]
        Text _userRankText = null;

        [SerializeField, Header("最終ログインテキスト")]
        Text _lastLoginText = null;

        [SerializeField, Header("サブマスター解除ボタン")]
        Button _cancellationButton = null;

        [SerializeField, Header("サブマスター任命ボタン")]
        Button _appointmentButton = null;

        /// <summary>
        /// Clicking this button forwards to UserData.OnClick, apart from the release and
        /// appointment buttons.
        /// </summary>
        [SerializeField, Header("ボタンイベントの対象オブジェクト")]
        Button _buttonObject = null;

        /// <summary>
        /// バインド
        /// </summary>
        public void Bind(ISubMasterChangeCardViewModel viewModel)
        {
            // The text fields are set right away. The thumbnail sprite is assigned, and _userImage
            // activated, only when the loader emits.
            _userNameText.text = viewModel.UserData.Name;
            _userRankText.text = viewModel.UserData.Rank.ToString();
            UserThumbnailCommonLoader.Load(viewModel.UserData.IconResourceID)
                                     .Subscribe(sprite =>
                                     {
                                         _userImage.sprite = sprite;
                                         _userImage.gameObject.SetActive(true);
                                     })
                                     .AddTo(this);
            SetGuildPostIcon(viewModel.UserData.Post);
            // LastLoginTimeSpan is observed, so the last-login text is rewritten on every new
            // value, not just once.
            viewModel.UserData.LastLoginTimeSpan
                     .Subscribe(time => { Scripts.Common.LoginDate.SetLastLoginText(time, _lastLoginText); })
                     .AddTo(this);
            // AddTo(this) disposes the subscription when this GameObject is destroyed, as happens
            // when a list view clears its parent node.
            _buttonObject.OnClickAsObservable().Subscribe(_ => { viewModel.UserData.OnClick(); })
                         .AddTo(this);
            // Both calls add new subscriptions. Binding the same card twice would run each handler
            // twice. The list view avoids this by binding only fresh instances.
            SetShowButton(viewModel);
            SubscribeOpenPopupIfNeeded(viewModel);
        }

        /// <summary>
        /// At most one emblem is active. Master, SubMaster and General each show their own image.
        /// Any other post hides all three, yet the else branch still loads the General sprite into
        /// the hidden general image.
        /// </summary>
        void SetGuildPostIcon(GuildPost post)
        {
            var isMaster    = post == GuildPost.Master;
            var isSubMaster = post == GuildPost.SubMaster;
            var isGeneral   = post == GuildPost.General;

            _guildMasterIconImage.gameObject.SetActive(isMaster);
            _subMasterImage.gameObject.SetActive(isSubMaster);
            _generalImage.gameObject.SetActive(isGeneral);

            if (isMaster)
            {
                // The sprite arrives asynchronously, so the emblem may appear active before its
                // sprite is set.
                CommonIconLoader.LoadGuildPostIconImage(post)
                                .Subscribe(sprite => _guildMasterIconImage.sprite = sprite)
                                .AddTo(this);
            }
            else if (isSubMaster)
            {
                CommonIconLoader.LoadGuildPostIconImage(post)
                                .Subscribe(sprite => _subMasterImage.sprite = sprite)
                                .AddTo(this);
            }
            else
            {
                CommonIconLoader.LoadGuildPostIconImage(GuildPost.General)
                                .Subscribe(sprite => _generalImage.sprite = sprite)
                                .AddTo(this);
            }
        }

        void SetShowButton(ISubMasterChangeCardViewModel viewModel)
        {
            // Only a SubMaster shows the release button; everyone else shows the appointment
            // button. For a Master the appointment button is visible but not interactable. So a
            // General gets a working appointment button, and a SubMaster gets release only.
            _cancellationButton.gameObject.SetActive(viewModel.UserData.Post == GuildPost.SubMaster);
            _appointmentButton.gameObject.SetActive(viewModel.UserData.Post != GuildPost.SubMaster);
            _appointmentButton.interactable = (viewModel.UserData.Post != GuildPost.Master);
            // Both click handlers are subscribed whatever the visibility, but only the active
            // button can be clicked.
            _cancellationButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickSubMasterReleaseButton(); })
                               .AddTo(this);
            _appointmentButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickSubMasterAppointmentButton(); })
                              .AddTo(this);
        }

        void SubscribeOpenPopupIfNeeded(ISubMasterChangeCardViewModel viewModel)
        {
            // Each of the six streams below first formats the popup body, then subscribes to that
            // popup's button result.
            viewModel.ShowCheckReleasePopup
                     .Subscribe(_ =>
                     {
                         SetShowCheckReleasePopupParameter(viewModel.UserData.Name);
                         SetShowCheckReleasePopupButton(viewModel);
                     })
                     .AddTo(this);

            viewModel.ShowReleasePopup
                     .Subscribe(_ =>
                     {
                         SetShowReleasePopupParameter(viewModel.UserData.Name);
                         SetShowReleasePopupButton(viewModel);
                     })
                     .AddTo(this);

            // The candidate's name goes into {0} and viewModel.SubMasterName, the sitting
            // sub-master, into {1}.
            viewModel.ShowCheckAppointmentAndReleasePopup
                     .Subscribe(_ =>
                     {
                         SetShowCheckAppointmentAndReleasePopupParameter(viewModel.UserData.Name,
                                                                         viewModel.SubMasterName);
                         SetShowCheckAppointmentAndReleasePopupButton(viewModel);
                     })
                     .AddTo(this);

            viewModel.ShowCheckAppointmentPopup
                     .Subscribe(_ =>
                     {
                         SetShowCheckAppointmentPopupParameter(viewModel.UserData.Name);
                         SetShowCheckAppointmentPopupButton(viewModel);
                     })
                     .AddTo(this);

            viewModel.ShowAppointmentSuccessPopup
                     .Subscribe(_ =>
                     {
                         SetShowAppointmentSuccessPopupParameter(viewModel.UserData.Name);
                         SetShowAppointmentSuccessPopupButton(viewModel);
                     })
                     .AddTo(this);

            // The failure popup leads to no request. Any button closes it through the transition
            // obtained for SubMasterChangeTransition rather than a plain close.
            viewModel.ShowAppointmentFailurePopup
                     .Subscribe(_ =>
                     {
                         SetShowAppointmentFailurePopupParameter(viewModel.UserData.Name);
                         PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_APPOINTMENT_FAILURE)
                                        .Subscribe(selectType =>
                                        {
                                            var transition = PopupController.Instance.GetTransition<PageTransitions.SubMasterChangeTransition>();
                                            PopupController.Instance.CloseSelectStartAsCoroutine(transition, false);
                                        })
                                        .AddTo(this);
                     })
                     .AddTo(this);
        }

        /// <summary>
        /// On Button2 the release request goes to OnClickReleaseButton.
        /// </summary>
        void SetShowCheckReleasePopupButton(ISubMasterChangeCardViewModel viewModel)
        {
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_CHECK_RELEASE)
                           .Subscribe(selectType =>
                           {
                               // Any answer except Button2 just closes the popup and sends no
                               // release request.
                               if (selectType != CommonPopup.SelectType.Button2)
                               {
                                   // Close is started with StartCoroutine; calling it without
                                   // starting it would not run it.
                                   StartCoroutine(PopupController.Instance.Close());
                                   return;
                               }

                               // This handler does not close the popup on Button2.
                               viewModel.OnClickReleaseButton();
                           })
                           .AddTo(this);
        }

        /// <summary>
        /// Formats the name into the body text on this popup's transition config. For example, name
        /// X fills {0} and gives X's line of the release-check text.
        /// </summary>
        void SetShowCheckReleasePopupParameter(string userName)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_CHECK_RELEASE);
            transition.Config.BodyText = string.Format(POPUP_CHECK_RELEASE_BODY_FORMAT, userName);
        }

        void SetShowReleasePopupButton(ISubMasterChangeCardViewModel viewModel)
        {
            // Any button on the release-success popup reports ReleaseSuccess; the choice itself is
            // ignored.
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_RELEASE_SUCCESS)
                           .Subscribe(selectType => { viewModel.ReleaseSuccess(); })
                           .AddTo(this);
        }

        void SetShowReleasePopupParameter(string userName)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_RELEASE_SUCCESS);
            transition.Config.BodyText = string.Format(POPUP_RELEASE_SUCCESS_BODY_FORMAT, userName);
        }

        void SetShowCheckAppointmentAndReleasePopupButton(ISubMasterChangeCardViewModel viewModel)
        {
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_CHECK_APPOINTMENT_AND_RELEASE)
                           .Subscribe(selectType =>
                           {
                               // As with the release check, only Button2 goes ahead. Any other
                               // answer closes the popup and sends nothing.
                               if (selectType != CommonPopup.SelectType.Button2)
                               {
                                   StartCoroutine(PopupController.Instance.Close());
                                   return;
                               }

                               // Button2 sends the combined request that appoints the candidate
                               // and releases the sitting sub-master.
                               viewModel.OnClickAppointmentAndReleaseButton();
                           })
                           .AddTo(this);
        }

        /// <summary>
        /// newUserName is the candidate and userName is the sub-master being replaced, matching {0}
        /// and {1}.
        /// </summary>
        void SetShowCheckAppointmentAndReleasePopupParameter(string newUserName, string userName)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_CHECK_APPOINTMENT_AND_RELEASE);
            transition.Config.BodyText = string.Format(POPUP_CHECK_APPOINTMENT_AND_RELEASE_BODY_FORMAT, newUserName, userName);
        }

        void SetShowCheckAppointmentPopupButton(ISubMasterChangeCardViewModel viewModel)
        {
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_CHECK_APPOINTMENT)
                           .Subscribe(selectType =>
                           {
                               // A non-Button2 answer closes the popup through
                               // CloseStartAsCoroutine and sends no appointment request.
                               if (selectType != CommonPopup.SelectType.Button2)
                               {
                                   PopupController.Instance.CloseStartAsCoroutine();
                                   return;
                               }

                               // Button2 sends the plain appointment request, the path taken when
                               // no sub-master has to be replaced.
                               viewModel.OnClickAppointmentButton();
                           })
                           .AddTo(this);
        }

        void SetShowCheckAppointmentPopupParameter(string userName)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_CHECK_APPOINTMENT);
            transition.Config.BodyText = string.Format(POPUP_CHECK_APPOINTMENT_BODY_FORMAT, userName);
        }

        void SetShowAppointmentSuccessPopupButton(ISubMasterChangeCardViewModel viewModel)
        {
            // Any button on the success popup reports AppointmentSuccess, whatever the choice.
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_APPOINTMENT_SUCCESS)
                           .Subscribe(selectType => { viewModel.AppointmentSuccess(); })
                           .AddTo(this);
        }

        void SetShowAppointmentSuccessPopupParameter(string userName)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_APPOINTMENT_SUCCESS);
            transition.Config.BodyText = string.Format(POPUP_APPOINTMENT_SUCCESS_BODY_FORMAT, userName);
        }

        /// <summary>
        /// Only the body text is set here. The button handling for this popup is subscribed
        /// directly in SubscribeOpenPopupIfNeeded.
        /// </summary>
        void SetShowAppointmentFailurePopupParameter(string userName)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(POPUP_APPOINTMENT_FAILURE);
            transition.Config.BodyText = string.Format(POPUP_APPOINTMENT_FAILURE_BODY_FORMAT, userName);
        }
    }
}
