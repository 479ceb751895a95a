/*
 * Animates and redraws the experience gauge on the enhance result screen: the fill image, the
 * percentage text and the experience remaining to the next level. A segment is a linear DOTween
 * tween on _fillAmount, run inside a coroutine and exposed as an observable that fires when the
 * coroutine ends. The reactive properties push each tweened value to the UI. UpdateExperienceGauge
 * draws a state instantly, PlayLevelUpAnimation plays the level-up or level-max animator state,
 * and OnSkip completes the running tween.
 */
using System.Collections;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Parts;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace UI.Scripts.SubPage.Equipment
{
    public class EquipmentEnhanceResultExperienceGaugeView : MonoBehaviour
    {
        // SerializeFields
        
        [SerializeField] Image _experienceGauge;
        [SerializeField] Text _experienceRate;
        [SerializeField] Text _nextExperienceCaption;
        [SerializeField] Text _nextExperience;
        
        [SerializeField] float _animationTime;

        [SerializeField] Animator _levelUpImageAnimator;

        BooleanDisposable _cancellation = new BooleanDisposable();

        const string PERCENTAGE_FORMAT = "{0}%";
        const int CONVERT_PERCENTAGE_VALUE = 100;
        const string LEVEL_UP_ANIMATION = "LevelUp";
        const string LEVEL_MAX_ANIMATION = "LevelMax";

        IEquipmentEnhanceResultParametersViewModel _viewModel;

        /// <summary>
        /// These hold the fill from 0 to 1, the percentage and the remaining experience;
        /// PlayExperienceGaugeAnimation binds them to the UI.
        /// </summary>
        readonly FloatReactiveProperty _fillAmount = new FloatReactiveProperty();
        readonly IntReactiveProperty _expRate = new IntReactiveProperty();
        readonly LongReactiveProperty _nextExp = new LongReactiveProperty();

        const float LIMIT_SMOOTH_TIME = 0.3f; // 瞬間再生するときDOTweenの不具合により正常に動作しないので強制的に補正を入れる再生時間

        /// <summary>
        /// Kept so that OnSkip can complete the tween in progress.
        /// </summary>
        Tweener _experienceGaugeAnimation;

        #region 経験値
        public IObservable<Unit> PlayExperienceGaugeAnimationAsObservable(EquipmentEnhanceResultGaugePresentation gaugeUpParameters)
        {
            // The coroutine starts on subscription, and the observable emits once the coroutine
            // returns after the tween has finished.
            return Observable.FromCoroutine(cancellation => PlayExperienceGaugeAnimation(gaugeUpParameters));
        }

        /// <summary>
        /// 経験値ゲージアニメーション再生
        /// </summary>
        /// <returns></returns>
        IEnumerator PlayExperienceGaugeAnimation(EquipmentEnhanceResultGaugePresentation gaugeUpParameters)
        {
            var tweenTime = gaugeUpParameters.AnimeTime;
            var currentExperience = gaugeUpParameters.BeforeExperience;
            var afterExperience = gaugeUpParameters.AfterExperience;
            var maxExperience = gaugeUpParameters.MaxExperience;

            _fillAmount
                .Subscribe(x => { _experienceGauge.fillAmount = x; })
                .AddTo(this);

            _expRate
                .Subscribe(x => _experienceRate.text = string.Format(PERCENTAGE_FORMAT, x))
                .AddTo(this);

            _nextExp
                .SubscribeToText(_nextExperience)
                .AddTo(this);

            // Example: before 40, after 100 and max 100 run the fill from 0.4 to 1.0.
            _fillAmount.Value = (float)currentExperience / maxExperience;
            var toValue = (float)afterExperience / maxExperience;

            var isTooFast = tweenTime < LIMIT_SMOOTH_TIME && afterExperience == maxExperience; // ※DOTweenにて瞬間再生するとコールバックがよばれないので補正を入れる

            if (isTooFast)
            {
                // In the too-fast case the target equals the start, so the tween does not move,
                // and OnUpdate substitutes 1, which draws 100% and 0 remaining.
                toValue = _fillAmount.Value;
                _expRate.Value = (int)(_fillAmount.Value * CONVERT_PERCENTAGE_VALUE);
                _nextExp.Value = maxExperience - currentExperience;
            }
            _experienceGaugeAnimation = DOTween.To(() => _fillAmount.Value, setValue => { _fillAmount.Value = setValue; }, toValue, tweenTime)
                .SetEase(Ease.Linear)
                .OnUpdate(() =>
                {
                    var fillAmout = isTooFast ? 1 : _fillAmount.Value;
                    UpdateExperienceGaugeSmoothTween(fillAmout, maxExperience);
                });

            // Wait for the tween.
            yield return _experienceGaugeAnimation.PlayAndWait();
        }
        
        /// <summary>
        /// 経験値ゲージ再生中のパラメーター更新。DOTextでやると前の値とくっついてしまうのでこちらで更新
        /// </summary>
        /// <param name="fillAmount"></param>
        /// <param name="maxExperience"></param>
        void UpdateExperienceGaugeSmoothTween(float fillAmount, long maxExperience)
        {
            _fillAmount.Value = fillAmount;
            _expRate.Value = (int)(fillAmount * CONVERT_PERCENTAGE_VALUE);
            
            // Remaining is max minus the floored filled amount; for example, max 150 at fill 0.5
            // gives 50% and 75 remaining. The gauge jingle is requested on every tween update.
            var exp = Mathf.Floor(maxExperience * fillAmount);
             
            _nextExp.Value = maxExperience - (long)exp;
            SoundPlayer.Instance.PlayJingle(JingleType.EquipmentEnhancementGauge);
        }

        /// <summary>
        /// 次のレベルアップまでの情報を表示、非表示に切り替える
        /// </summary>
        /// <param name="isShow"></param>
        public void SetExperienceTextVisibility(bool isShow)
        {
            _nextExperience.gameObject.SetActive(isShow);
            _nextExperienceCaption.gameObject.SetActive(isShow);
        }
        
        /// <summary>
        /// 経験値ゲージアップデート
        /// </summary>
        public void UpdateExperienceGauge(long currentExperience, long maxExperience,bool isSE = true)
        {
            // Example: 40 of 100 gives 40% and 60 remaining; isSE false skips the jingle.
            var amount = (float)currentExperience / (float)maxExperience;
            _experienceGauge.fillAmount = amount;
            _experienceRate.text = string.Format(
                PERCENTAGE_FORMAT, (int)(amount * CONVERT_PERCENTAGE_VALUE));
            _nextExperience.text = (maxExperience - currentExperience).ToString();
            if (isSE) {
                SoundPlayer.Instance.PlayJingle(JingleType.EquipmentEnhancementGauge);
            }

        }

        /// <summary>
        /// 経験値上昇時の演出
        /// </summary>
        public IEnumerator PlayLevelUpAnimation(bool hasNext)
        {
            SoundPlayer.Instance.PlayJingle(JingleType.PvELevelUp);

            // hasNext false means the cap was reached, so the remaining-experience text is hidden
            // and the LevelMax state plays instead.
            if (hasNext)
            {
                yield return _levelUpImageAnimator.PlayAsync(LEVEL_UP_ANIMATION);
            }
            else
            {
                _nextExperience.gameObject.SetActive(false);
                yield return _levelUpImageAnimator.PlayAsync(LEVEL_MAX_ANIMATION);
            }
        }

        #endregion 経験値

        public void OnSkip()
        {
            _cancellation.Dispose();
            // Jumps the current gauge tween to its end value; the tween is null before any gauge
            // animation has been created.
            _experienceGaugeAnimation?.Complete();
        }
    }
}
