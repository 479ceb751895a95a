/*
 * Drives the login bonus page as one coroutine that Bind starts. It binds every part to its view
 * model, then waits for the background sprite and the title logo image to finish loading. After
 * that it plays each part's animation, polls the part each frame until the part reports the
 * animation done, and at most steps waits for a tap on the next button. State is set before every
 * step so other code can read where the flow stands. The next-button flag is shared between the
 * click subscription and WaitNext.
 */
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.LoginBonus;
using UI.Scripts.Parts.LoginBonus;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page.LoginBonus
{
    /// <summary>
    /// The login bonus page. It runs the steps of LoginBonusFlowState in order: today's reward
    /// notice, the stamp, tomorrow's notice, then the completion and new sheet when the sheet is
    /// done, each moving on when the player taps next. At the end the view model moves on.
    /// </summary>
    public class LoginBonusView : MonoBehaviour
    {
        [SerializeField] private Image _backgroundImage;
        [SerializeField] private LoginBonusNaviCharaView _naviChara;
        [SerializeField] private LoginBonusTitleLogoView _titleLogo;
        [SerializeField] private LoginBonusRewardGroupView _rewardGroup;
        [SerializeField] private LoginBonusRewardNoticeView _todayRewardNotice;
        [SerializeField] private LoginBonusRewardNoticeView _nextRewardNotice;
        [SerializeField] private LoginBonusCompleteView _complete;
        [SerializeField] private LoginBonusNewSheetView _newSheet;
        [SerializeField] private Button _nextButton;

        /// <summary>
        /// Set once in Bind before the coroutine starts; Flow reads it at every step.
        /// </summary>
        private ILoginBonusViewModel _viewModel;
        /// <summary>
        /// Written by the next button's click subscription and cleared by WaitNext. Because it is
        /// cleared first, a tap made during an animation never counts toward the wait that follows.
        /// </summary>
        private bool _isNextPressed;

        /// <summary>
        /// Moves forward through LoginBonusFlowState values and ends at Finished.
        /// </summary>
        public LoginBonusFlowState State { get; private set; }

        public void Bind(ILoginBonusViewModel viewModel)
        {
            _viewModel = viewModel;
            // The subscription is disposed with this component through AddTo.
            _nextButton.OnClickAsObservable().Subscribe(_ => _isNextPressed = true).AddTo(this);
            StartCoroutine(Flow());
        }

        private IEnumerator Flow()
        {
            State = LoginBonusFlowState.UIPartsInitialize;
            var isBackgroundLoaded = false;
            // Completion of the load is what sets isBackgroundLoaded for the wait below. On error,
            // only the exception is logged, and the completion callback does not run.
            LoginBonusBackgroundLoader.Load(_viewModel.BackgroundImageResourceID)
                .Subscribe(sprite => _backgroundImage.sprite = sprite, ex => Debug.LogException(ex), () => isBackgroundLoaded = true)
                .AddTo(this);
            _naviChara.Bind(_viewModel.NaviCharaViewModel);
            _titleLogo.Bind(_viewModel.TitleLogoViewModel);
            _rewardGroup.Bind(_viewModel.RewardViewModelList, _viewModel.TodayAcquiredRewardIndex);
            _todayRewardNotice.Bind(_viewModel.TodayRewardNoticeViewModel);
            _nextRewardNotice.Bind(_viewModel.NextRewardNoticeViewModel);

            State = LoginBonusFlowState.UIPartsResourceLoadCompletedWait;
            // Both images must be ready before the first animation plays.
            yield return new WaitUntil(() => isBackgroundLoaded && _titleLogo.IsTitleLogoImageLoadCompleted());

            State = LoginBonusFlowState.PageShowingStartOpenAnimation;
            _titleLogo.ShowTitleLogoAtAnimation();
            yield return new WaitUntil(_titleLogo.IsTitleLogoAnimationShowingCompleted);
            // The open animation must finish before the tap wait begins.
            yield return WaitNext(LoginBonusFlowState.PageShowingStartNextWait);

            State = LoginBonusFlowState.TodayRewardNoticeOpenAnimation;
            _naviChara.ChangeFaceToSmile();
            _todayRewardNotice.ShowRewardNoticeAtAnimation();
            yield return new WaitUntil(_todayRewardNotice.IsRewardNoticeAnimationShowingCompleted);
            yield return WaitNext(LoginBonusFlowState.TodayRewardNoticeNextWait);
            State = LoginBonusFlowState.TodayRewardNoticeCloseAnimation;
            _todayRewardNotice.HideRewardNoticeAtAnimation();
            yield return new WaitUntil(_todayRewardNotice.IsRewardNoticeAnimationHidingCompleted);

            // The stamp always follows today's notice and comes only after that notice has
            // finished hiding.
            State = LoginBonusFlowState.RewardAcquiredStampOpenAnimation;
            _rewardGroup.ShowTodayAcquiredRewardStampAtAnimation();
            yield return new WaitUntil(_rewardGroup.IsTodayAcquiredRewardStampAnimationShowingCompleted);
            yield return WaitNext(LoginBonusFlowState.RewardAcquiredStampNextWait);

            // The sheet's last day has no next reward to announce.
            if (!_viewModel.IsCompleted || _viewModel.IsSheetLoop)
            {
                // This step runs when the sheet isn't completed, or when it is completed but
                // loops. For example, with IsCompleted true and IsSheetLoop false, the flow goes
                // straight from the stamp to the completion step.
                State = LoginBonusFlowState.NextRewardNoticeOpenAnimation;
                _naviChara.ChangeFaceToNormal();
                _nextRewardNotice.ShowRewardNoticeAtAnimation();
                yield return new WaitUntil(_nextRewardNotice.IsRewardNoticeAnimationShowingCompleted);
                yield return WaitNext(LoginBonusFlowState.NextRewardNoticeNextWait);
            }

            // This check is separate from the new-sheet check below. A run can show the completion
            // step, the new sheet, both or neither.
            if (_viewModel.IsCompleted)
            {
                State = LoginBonusFlowState.CompleteDisplayOpenAnimation;
                _complete.ShowCompleteAtAnimation();
                yield return new WaitUntil(_complete.IsCompleteAnimationShowingCompleted);
                yield return WaitNext(LoginBonusFlowState.CompleteDisplayNextWait);
                State = LoginBonusFlowState.CompleteDisplayCloseAnimation;
                _complete.HideCompleteAtAnimation();
                yield return new WaitUntil(_complete.IsCompleteAnimationHidingCompleted);
            }

            if (_viewModel.IsNewSheetChanging)
            {
                // This flow makes no hide call for the new sheet; only the title logo closes
                // afterwards.
                State = LoginBonusFlowState.NewSheetDisplayOpenAnimation;
                _newSheet.ShowNewSheetAtAnimation();
                yield return new WaitUntil(_newSheet.IsNewSheetAnimationShowingCompleted);
                yield return WaitNext(LoginBonusFlowState.NewSheetDisplayNextWait);
            }

            State = LoginBonusFlowState.PageShowingEndCloseAnimation;
            _titleLogo.HideTitleLogoAtAnimation();
            yield return new WaitUntil(_titleLogo.IsTitleLogoAnimationHidingCompleted);

            // NextTransition is called only after the logo has finished hiding, as the last step.
            State = LoginBonusFlowState.Finished;
            _viewModel.NextTransition();
        }

        /// <summary>
        /// Records the wait state and drops any earlier tap. It then yields each frame until a
        /// fresh tap sets the flag.
        /// </summary>
        private IEnumerator WaitNext(LoginBonusFlowState state)
        {
            State = state;
            _isNextPressed = false;
            yield return new WaitUntil(() => _isNextPressed);
        }
    }
}
