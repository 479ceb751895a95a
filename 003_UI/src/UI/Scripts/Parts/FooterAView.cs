/*
 * Runs a collapsible footer menu driven by a Toggle. Each change of the toggle's value starts
 * ToggleFooter, which plays a sound, runs the open or close animation, shows or hides the footer
 * buttons and turns on or off a transparent mask whose click turns the toggle off. Start builds
 * one FooterAViewModel and connects every handler to it. The arena-open stream decides whether the
 * normal or the locked battle button appears each time the buttons are shown. The friend button's
 * notice icon follows the notification summary, and tapping that button opens the friend index
 * page.
 */
using System.Collections;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Common;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using Vexe.Runtime.Extensions;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Utils;
using Program.Scripts.Domains.NotificationSummary;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Friend;
using UI.Scripts.Common.AssetBundle;

namespace UI.Scripts.Parts
{
    public class FooterAView : MonoBehaviour
    {
        /// <summary>
        /// Popup ID passed to CommonPopupUtil.Open when the locked battle button is tapped.
        /// </summary>
        private const int ARENA_OPENING_CONDITION_POPUP_ID = 82;

        /// <summary>
        /// Latest value from IsOpenArena. ShowButtons reads it only when it shows the buttons, so a
        /// change that arrives while the footer is open appears on the next open.
        /// </summary>
        private bool _isArenaOpen = false;

        [SerializeField]
        private Toggle _toggle;

        [SerializeField]
        private Animator _animatorFooterA;

        /// <summary>
        /// Both sound fields carry the same header text. This one plays when the footer opens, and
        /// _soundTypeClose plays when it closes.
        /// </summary>
        [Header("ボタンがタップされた時のサウンドの番号")]
        [SerializeField]
        private CommonSoundType _soundTypeOpen;
        [Header("ボタンがタップされた時のサウンドの番号")]
        [SerializeField]
        private CommonSoundType _soundTypeClose;

        /// <summary>
        /// Active only while the footer is open. A click on its trigger closes the footer.
        /// </summary>
        [SerializeField]
        private Canvas _transparentMask;

        [SerializeField]
        private GameObject _buttonBaseNode;

        /// <summary>
        /// Its Instance supplies the friend button. Start replaces _friendButton with the
        /// NoticeIconView taken from that instance.
        /// </summary>
        [SerializeField]
        private NodeFactory _friendButtonPartsNode;

        [SerializeField]
        private NoticeIconView _friendButton;

        [SerializeField]
        private Button _battleNormalButton;

        [SerializeField]
        private Button _battleLockButton;

        /// <summary>
        /// Returns the animator coroutine, which ToggleFooter waits on through StartCoroutine.
        /// </summary>
        private IEnumerator Open()
        {
            return _animatorFooterA.PlayAsync("FooterA_Open");
        }

        private IEnumerator Close()
        {
            return _animatorFooterA.PlayAsync("FooterA_Close");
        }

        private void SetOutsideClickHandler()
        {
            // Setting isOn to false raises onValueChanged, so an outside click closes the footer
            // through ToggleFooter(false), as a tap on the toggle would.
            _transparentMask.GetComponentInChildren<InputActionEventTrigger>()
                .OnInputActionAsObservable(InputActionType.Click)
                .Where(x => x == InputActionType.Click)
                .Subscribe(_ => _toggle.isOn = false)
                .AddTo(this);
        }

        private void BattleLockButtonClickHandler()
        {
            _battleLockButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // The popup is closed whichever button the user selects.
                    CommonPopupUtil.Open(ARENA_OPENING_CONDITION_POPUP_ID, transform, selectType =>
                    {
                        CommonPopupUtil.Close(transform);
                    });
                })
                .AddTo(this);
        }

        private void FriendNoticeIconListener(FooterAViewModel viewModel)
        {
            viewModel.NotificationSummary
                .Subscribe(notification =>
                {
                    var friend = notification.Friend;
                    // CombineLatest emits only after both streams have produced a value. The icon
                    // then shows while there is an incoming friend request or a receivable cheer,
                    // or both.
                    friend.OnFriendRequestIsComming()
                        .CombineLatest(friend.OnExistsReceivableCheer(), (l, r) => l || r)
                        .Subscribe(iconEnabled =>
                        {
                            _friendButton.SetNoticeIconEnableState(iconEnabled);
                        })
                        .AddTo(this);
                })
                .AddTo(this);
        }

        private void ShowButtons(bool shouldShow)
        {
            // The true argument also collects inactive buttons, so showing the footer reactivates
            // them. The friend button node is appended to the list explicitly.
            _buttonBaseNode.GetComponentsInChildren<Button>(true)
                .Select(button => button.gameObject)
                .Concat(new GameObject[] { _friendButtonPartsNode.gameObject })
                .Foreach(gameObject => gameObject.SetActive(shouldShow));

            // The loop above has already deactivated both battle buttons when hiding. When
            // showing, it activated both, so the next two lines leave only one active.
            if (!shouldShow)
                return;

            _battleNormalButton.gameObject.SetActive(_isArenaOpen);
            _battleLockButton.gameObject.SetActive(!_isArenaOpen);
        }

        private IEnumerator ToggleFooter(bool isOpen)
        {
            // Guards against re-entry: the toggle stays non-interactable until the running
            // animation finishes, and any call made in that time returns at once.
            if (!_toggle.interactable)
                yield break;

            _toggle.interactable = false;
            SoundPlayer.Instance.PlayCommonSound(isOpen ? _soundTypeOpen : _soundTypeClose);

            // When closing, the buttons stay visible until the close animation ends. When opening,
            // they are shown before the open animation plays.
            if (!isOpen)
                yield return StartCoroutine(Close());
            ShowButtons(isOpen);
            if (isOpen)
                yield return StartCoroutine(Open());

            // The mask changes only after the animation has finished, so an outside click cannot
            // start a close while an open is still running.
            _transparentMask.gameObject.SetActive(isOpen);
            _toggle.interactable = true;
        }

        private void ToggleButtonClickHandler(FooterAViewModel viewModel)
        {
            _toggle.onValueChanged.AsObservable()
                .Subscribe(footerIsOpen => StartCoroutine(ToggleFooter(footerIsOpen)))
                .AddTo(this);
            viewModel.IsOpenArena
                .Subscribe(x => _isArenaOpen = x)
                .AddTo(this);
        }

        private void Start()
        {
            // The footer starts in its closed pose. The toggle's value is not changed here, so no
            // sound plays.
            StartCoroutine(Close());
            _friendButton = _friendButtonPartsNode.Instance.GetComponent<NoticeIconView>();
            // Constructing the view model starts a notification summary refresh.
            var viewModel = new FooterAViewModel();
            FriendNoticeIconListener(viewModel);
            ToggleButtonClickHandler(viewModel);
            BattleLockButtonClickHandler();
            SetOutsideClickHandler();

            _friendButtonPartsNode.Instance.GetComponent<Button>().OnClickAsObservable()
                .Subscribe(_ =>
                {
                    var indexFriendTransition = PopupController.Instance.GetTransition<IndexFriendTransition>();
                    // Both streams are flattened out of NotificationSummary, so the friend page
                    // receives the same request and cheer flags that drive the notice icon.
                    var _viewModel = new IndexFriendViewModel(viewModel.NotificationSummary.SelectMany(noti => noti.Friend.OnFriendRequestIsComming()),
                        viewModel.NotificationSummary.SelectMany(noti => noti.Friend.OnExistsReceivableCheer()));
                    indexFriendTransition.Bind(_viewModel);
                    TransitionController.Instance.Transition<IndexFriendTransition>(indexFriendTransition);
                })
                .AddTo(this);
        }
    }

    public class FooterAViewModel
    {
        public FooterAViewModel()
        {
            // The refresh is subscribed without handlers, and nothing here reads its result.
            Program.Scripts.Domains.MyData.MyData
                .NotificationSummaryData
                .RefreshNotificationSummary()
                .Subscribe();
        }

        /// <summary>
        /// Passes straight through to the static MyData streams on each access.
        /// </summary>
        public IObservable<bool> IsOpenArena
        {
            get
            {
                return Program.Scripts.Domains.MyData.MyData.MainQuestProgress.IsArenaOpen;
            }
        }

        public IObservable<NotificationSummary> NotificationSummary
        {
            get { return Program.Scripts.Domains.MyData.MyData.NotificationSummaryData.NotificationSummary; }
        }
    }
}
