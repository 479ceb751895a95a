/*
 * Animates the enhancement result's experience gauge: a fill image, a percentage label and a
 * remaining-experience label. All three are driven by reactive properties that Start binds to the
 * UI. PlayExperienceGaugeAnimation wraps a coroutine that sets the gauge to a segment's start and
 * tweens the fill linearly to its end. On each tween update it recomputes the percentage and
 * remaining experience and plays the gauge jingle. PlayLevelUpAnimation plays the level-up or
 * level-max animator state, and OnSkip completes a running tween at once.
 */
using System.Collections;
using DG.Tweening;
using UI.Scripts.Interfaces.Character.Enhance;
using UI.Scripts.Parts;
using UI.Scripts.Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Enhance
{
    public class CharacterEnhanceResultExperienceGaugeView : MonoBehaviour
    {
        private const string PERCENTAGE_FORMAT = "{0}%";
        private const int CONVERT_PERCENTAGE_VALUE = 100;
        private const string LEVEL_UP_ANIMATION = "LevelUp";
        private const string LEVEL_MAX_ANIMATION = "LevelMax";
        /// <summary>
        /// A segment shorter than this many seconds that ends at the full span is not tweened
        /// smoothly.
        /// </summary>
        private const float LIMIT_SMOOTH_TIME = 0.3f;
        [SerializeField] private Image _experienceGauge;
        [SerializeField] private Text _experienceRate;
        [SerializeField] private Text _nextExperienceCaption;
        [SerializeField] private Text _nextExperience;
        [SerializeField] private Animator _levelUpImageAnimator;
        
        private ICharacterEnhanceResultParametersViewModel _viewModel;
        private Tweener _experienceGaugeAnimation;
        private readonly BooleanDisposable _cancellation = new BooleanDisposable();
        private readonly FloatReactiveProperty _fillAmount = new FloatReactiveProperty();
        private readonly IntReactiveProperty _expRate = new IntReactiveProperty();
        private readonly LongReactiveProperty _nextExp = new LongReactiveProperty();
        
        /// <summary>
        /// The UI elements change only through these subscriptions, so values set before Start
        /// appear once it runs.
        /// </summary>
        private void Start()
        {
            _fillAmount
                .Subscribe(x => _experienceGauge.fillAmount = x)
                .AddTo(this);

            _expRate
                .Subscribe(x => _experienceRate.text = string.Format(PERCENTAGE_FORMAT, x))
                .AddTo(this);

            _nextExp
                .SubscribeToText(_nextExperience)
                .AddTo(this);
        }

        public IObservable<Unit> PlayExperienceGaugeAnimation(CharacterEnhanceResultGaugePresentation gaugeUpParameters)
        {
            return Observable.FromCoroutine(cancellation => PlayExperienceGaugeAnimationCore(gaugeUpParameters));
        }
        
        private IEnumerator PlayExperienceGaugeAnimationCore(CharacterEnhanceResultGaugePresentation gaugeUpParameters)
        {
            var tweenTime = gaugeUpParameters.AnimeTime;
            var currentExperience = gaugeUpParameters.BeforeExperience;
            var afterExperience = gaugeUpParameters.AfterExperience;
            var maxExperience = gaugeUpParameters.MaxExperience;
            
            // The fill is a fraction of the level's span; 75 of 150 starts the gauge at 0.5.
            _fillAmount.Value = (float)currentExperience / maxExperience;
            var toValue = (float)afterExperience / maxExperience;

            // A short segment that ends at the full span is treated as too fast to animate.
            var isTooFast = tweenTime < LIMIT_SMOOTH_TIME && afterExperience == maxExperience;

            if (isTooFast)
            {
                // The tween target equals the current fill, so the tween does not move it, and the
                // labels show the start state until the first update.
                toValue = _fillAmount.Value;
                _expRate.Value = (int)(_fillAmount.Value * CONVERT_PERCENTAGE_VALUE);
                _nextExp.Value = maxExperience - currentExperience;
            }
            
            _experienceGaugeAnimation = DOTween.To(() => { return _fillAmount.Value; },
                                                   (setValue) => { _fillAmount.Value = setValue; },
                                                   toValue,
                                                   tweenTime)
                                               .SetEase(Ease.Linear)
                                               .OnUpdate(() =>
                                                         {
                                                             // In the too-fast case, every update forces the
                                                             // gauge to full, which shows 100 percent and 0
                                                             // remaining.
                                                             var fillAmount = isTooFast ? 1.0f : _fillAmount.Value;
                                                             UpdateExperienceGaugeSmoothTween(fillAmount, maxExperience);
                                                         });

            yield return _experienceGaugeAnimation.PlayAndWait();
        }

        /// <summary>
        /// The percentage and remaining experience are derived from the fill. For example, a span
        /// of 150 at fill 0.333 gives 33 percent and floor(49.95) = 49 gained, so 101 remain. The
        /// gauge jingle is requested on each call, which means on every tween update.
        /// </summary>
        public void UpdateExperienceGaugeSmoothTween(float fillAmount, long maxExperience)
        {
            _fillAmount.Value = fillAmount;
            _expRate.Value = (int)(fillAmount * CONVERT_PERCENTAGE_VALUE);

            var nextExp = Mathf.Floor(maxExperience * fillAmount);
            _nextExp.Value = maxExperience - (long)nextExp;

            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.EquipmentEnhancementGauge);
        }

        public void HideExperienceText()
        {
            _nextExperience.gameObject.SetActive(false);
            _nextExperienceCaption.gameObject.SetActive(false);
        }

        public IObservable<Unit> PlayLevelUpAnimation(bool hasNext)
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.PvELevelUp);
            
            if (hasNext)
            {
                return Observable.FromCoroutine(() => _levelUpImageAnimator.PlayAsync(LEVEL_UP_ANIMATION));
            }
            else
            {
                // At the last level, the remaining-experience value is hidden before the max
                // animation plays.
                _nextExperience.gameObject.SetActive(false);
                return Observable.FromCoroutine(() => _levelUpImageAnimator.PlayAsync(LEVEL_MAX_ANIMATION));
            }
        }

        public void OnSkip()
        {
            _cancellation.Dispose();

            // The tween is null until the first gauge animation has started.
            if (_experienceGaugeAnimation != null)
            {
                // Complete jumps the tween straight to its end value, so the gauge shows the
                // segment's final fill.
                _experienceGaugeAnimation.Complete();
            }
        }
    }
}
