/*
 * Shows a battle gauge for the oracle assist and lets the player toggle a reservation once the
 * gauge is full. Bind runs each view-model gauge value through a tween into _currentGauge, and
 * every change of _currentGauge drives the fill image, the border marker, button interactability
 * and the reset after use. A second stream fires once each time the gauge reaches full, and the
 * button click flips the reservation flag. Awake must run before Bind, since Bind subscribes to
 * the _currentGauge created there.
 */
using BattleStage.Scripts.Controller;
using DG.Tweening;
using System;
using System.Linq;
using System.Linq.Expressions;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.Parts.Battle;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.Parts.Battle
{
    public class OracleAssistButtonGroupView : MonoBehaviour
    {
        [SerializeField]
        private Animator _oracleAssistAnimations;
        [SerializeField]
        private Animator _gaugeResevationAnimator;
        [SerializeField]
        private Button _triggerButton;
        [SerializeField]
        private Image _gaugeImage;
        [SerializeField]
        private UI.Scripts.Utils.NodeFactory _gaugeBorderAnimationNode;
        [SerializeField]
        private float _gaugeSpeed;
        [SerializeField]
        private CRIPlayer _gaugeMaxFlashMovie;
        [SerializeField]
        private CRIPlayer _gaugeMaxEmissionLoopMovie;
        [SerializeField]
        private CRIPlayer _waitGaugeFlashMovie;
        public const float GAUGE_MAX_VALUE = 1f;
        private const float GAUGE_MIN_VALUE = 0f;
        private const string STATE_GAUGE_MAX_IN = "BattleOracleAssistButtonGroup_GaugeMax_In";
        private const string STATE_GAUGE_MAX_LOOP = "BattleOracleAssistButtonGroup_GaugeMax_Loop";
        private const string STATE_AFTER_EXCUTE = "BattleOracleAssistButtonGroup_After";
        private const string STATE_EXCUTE_RESEVATION = "BattleOracleAssistGaugeReservationAnimation";
        private Tween _currentGaugeTween;
        /// <summary>
        /// Tweened gauge rate, normally between 0 and 1; all visual updates in Bind read this
        /// rather than the raw view-model value, so the display moves smoothly.
        /// </summary>
        private ReactiveProperty<float> _currentGauge;
        [SerializeField]
        private Image _oracleAssistButtonDisableImage;
        /// <summary>
        /// Toggled by the trigger button and cleared by ResetAsConsumed when the gauge falls back
        /// to 0 after having been filled.
        /// </summary>
        private bool _isReserved;
        public bool IsReserved
        {
            get
            {
                return _isReserved;
            }
        }
        private bool _isInitialize;
        private bool _isDisable;
        /// <summary>
        /// The view model and viewModel.IsPvP must stay valid for the lifetime of this component,
        /// because every subscription here is tied to it with AddTo(this).
        /// </summary>
        public void Bind(IOracleAssistButtonGroupViewModel viewModel)
        {
            viewModel.OracleAssistGauge
                .Subscribe(value => PlayGaugeTween(value))
                .AddTo(this);

            // A UniRx ReactiveProperty sends its current value on subscribe, so this handler first
            // sees the initial 0 from Awake; while disabled, the early return skips fill, button
            // and reset updates entirely.
            _currentGauge
                .Subscribe(rate =>
                {
                    if (_isDisable)
                    {
                        return;
                    }

                    _triggerButton.interactable = (rate >= GAUGE_MAX_VALUE);

                    // The first 0 seen only marks initialization, so the starting value does not
                    // trigger ResetAsConsumed; any later change to exactly 0, such as after the
                    // gauge is spent, clears the reservation and plays the after state.
                    if (rate == GAUGE_MIN_VALUE)
                    {
                        if (!_isInitialize)
                        {
                            _isInitialize = true;
                        }
                        else
                        {
                            ResetAsConsumed();
                        }
                    }

                    // The border marker is visible only strictly between empty and full; for
                    // example 0.5 shows it with half fill, while 0 and 1 hide it.
                    _gaugeBorderAnimationNode.gameObject.SetActive(rate > GAUGE_MIN_VALUE && rate < GAUGE_MAX_VALUE);
                    _gaugeImage.fillAmount = rate;
                    _gaugeBorderAnimationNode.Instance.GetComponent<OracleAssistGaugeImageView>().SetRate(rate);
                })
                .AddTo(this);


            // Mapping to a bool and removing repeats makes this fire only on the rise to full: 0.4
            // then 1.0 fires, staying at 1.0 does not, and dropping to 0 and refilling fires
            // again. The disable flag silences the sound only, not the animation or the view-model
            // call.
            _currentGauge.AsObservable()
                .Select(x => x >= GAUGE_MAX_VALUE)
                .DistinctUntilChanged()
                .Where(x => x)
                .Subscribe(x =>
                {
                    PlayOracleAssistReadySound();
                    _oracleAssistAnimations.Play(STATE_GAUGE_MAX_IN);
                    viewModel.OnOracleAssistAvailable();
                }).AddTo(this);

            // The button can only be clicked at full gauge, because the rate handler above sets
            // interactable from rate >= 1. In PvP it shows a battle message and returns before the
            // reservation changes.
            _triggerButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    if (viewModel.IsPvP) {
                        SingletonMonoBehaviour<BattleController>.Instance.BattleMessageManager.Send("アリーナのバトル中は\nオラクルアシストの予約はできません");
                        return;
                    }
                    SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.SpecialSE15);
                    _isReserved = !_isReserved;
                    _gaugeResevationAnimator.gameObject.SetActive(_isReserved);
                })
                .AddTo(this);
        }

        private void PlayOracleAssistReadySound()
        {
            if (_isDisable)
            {
                return;
            }

            //SE：オラクルアシスト発動可能
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.SpecialSE19);
        }

        /// <summary>
        /// Undoes a reservation and plays the after-use animator state; it is called only from the
        /// rate handler on a return to 0.
        /// </summary>
        private void ResetAsConsumed()
        {
            _isReserved = false;
            _gaugeResevationAnimator.gameObject.SetActive(false);
            _oracleAssistAnimations.Play(STATE_AFTER_EXCUTE);
        }

        /// <summary>
        /// Killing the running tween first means only one tween writes _currentGauge at a time. The
        /// new tween starts from the current shown value and moves to the target, using _gaugeSpeed
        /// as its duration in seconds.
        /// </summary>
        private void PlayGaugeTween(float quantity)
        {
            _currentGaugeTween.Kill();
            _currentGaugeTween = DOTween.To
                (
                    () => _currentGauge.Value,
                    (float e) => _currentGauge.Value = e,
                    quantity,
                    _gaugeSpeed
                ).Play();
        }

        public void OnAppearanceGaugeMaxFlashMovie()
        {
            _gaugeMaxFlashMovie.Play();
        }

        public void OnAppearanceGaugeMaxEmissionLoopMovie()
        {
            _gaugeMaxEmissionLoopMovie.Play();
        }

        /// <summary>
        /// Stops the full-gauge emission loop before playing the wait flash, so the two movies do
        /// not play together.
        /// </summary>
        public void OnAppearanceWaitGaugeFlashMovie()
        {
            _gaugeMaxEmissionLoopMovie.Stop();
            _waitGaugeFlashMovie.Play();
        }

        /// <summary>
        /// The empty Sequence gives PlayGaugeTween a tween to Kill on its first call. The final
        /// call sets the enabled look and clears _isDisable.
        /// </summary>
        private void Awake()
        {
            _currentGauge = new ReactiveProperty<float>(GAUGE_MIN_VALUE);
            _currentGaugeTween = DOTween.Sequence();
            _gaugeResevationAnimator.gameObject.SetActive(false);
            _gaugeBorderAnimationNode.gameObject.SetActive(false);
            DisableOracleAsssistButton(false);
        }

        /// <summary>
        /// While disabled, the overlay image is shown, the animator is turned off and the border
        /// marker is hidden. Gauge updates and the ready sound are then skipped until this is
        /// called with false.
        /// </summary>
        public void DisableOracleAsssistButton(bool isDisabled)
        {
            _oracleAssistButtonDisableImage.gameObject.SetActive(isDisabled);
            _oracleAssistAnimations.enabled = !isDisabled;
            _gaugeBorderAnimationNode.gameObject.SetActive(!isDisabled);

            _isDisable = isDisabled;
        }
    }
}
