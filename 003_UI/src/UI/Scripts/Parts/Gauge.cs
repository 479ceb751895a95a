/*
 * Drives a shader-based gauge. The fill rate lives in a ReactiveProperty, and each change of its
 * value is written to the image material's "_FillAmount". SetRate jumps straight to a rate, and
 * CreateGaugeTween animates toward one.
 */
using DG.Tweening.Core;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class Gauge : MonoBehaviour
    {
        [SerializeField]
        private Image GaugeImage;

        [SerializeField]
        [Header("ゲージ増減アニメーションの再生時間(秒)")]
        private float TweenTime;

        /// <summary>
        /// Created in Awake, so SetRate and CreateGaugeTween only work once Awake has run.
        /// </summary>
        private ReactiveProperty<float> _gaugeRate;

        public void SetRate(float rate)
        {
            _gaugeRate.Value = rate;
        }

        public Tween CreateGaugeTween(float rate)
        {
            // The tween reads and writes the property, so each frame's value reaches the material;
            // for example, going from 0.2 to 0.8 with TweenTime 0.5 pushes the values in between
            // over half a second.
            return DOTween.To(() => _gaugeRate.Value, e => _gaugeRate.Value = e, rate, TweenTime);
        }

        void Awake()
        {
            _gaugeRate = new ReactiveProperty<float>();
        }

        /// <summary>
        /// Subscribing pushes the current value at once, so the material gets 0 at Start even if
        /// SetRate was never called.
        /// </summary>
        void Start()
        {
            // ゲージのパラメーターを変動したタイミングで発火
            _gaugeRate.Subscribe(rate => { GaugeImage.material.SetFloat("_FillAmount", rate); })
                .AddTo(this);
        }
    }
}
