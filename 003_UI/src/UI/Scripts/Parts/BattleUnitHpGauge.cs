/*
 * Animates an Image's fillAmount toward a target rate with DOTween and signals the end of the
 * change through a UniRx observable. The length of each tween depends on how far the fill has to
 * travel. Start caches the Image on the same GameObject and the frame rate used for timing, so the
 * gauge can only be updated after Start has run.
 */
using DG.Tweening;
using UI.Scripts.Page;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class BattleUnitHpGauge : MonoBehaviour
    {
        float _gaugeMaxValue;

        [SerializeField]
        [Header("ゲージ増減アニメーションの再生フレーム数")]
        float _flamerate;
        /// <summary>
        /// Used in place of Application.targetFrameRate when that value is negative, which is what
        /// Unity reports when no target frame rate is set.
        /// </summary>
        const float _defaultFlameRate = 15f;
        
        Image _gaugeRate;                   // HPゲージImage

        Tween _gaugeTween;
                                                              
        void Start()
        {
            _gaugeTween = DOTween.Sequence();
            // The serialized _flamerate is overwritten here, so the timing always comes from the
            // frame rate read at Start.
            _flamerate = Application.targetFrameRate;
            if (Application.targetFrameRate < 0) { _flamerate = _defaultFlameRate; }
            _gaugeRate = gameObject.GetComponent<Image>();
                
        }

        public float GaugeMaxValue
        {
            get { return _gaugeMaxValue; }
            set { _gaugeMaxValue = value; }
        }
        
        /// <summary>
        /// ゲージ率を更新する<br/>
        /// ゲージ遷移が終わるとCompletedされる
        /// </summary>
        public IObservable<Unit> UpdateHPGaugeByRate(float rate)
        {
            // A tween already running is completed and killed first, so only one tween writes
            // fillAmount.
            if (_gaugeTween != null) { _gaugeTween.Kill(true); }
            _gaugeTween = CreateGaugeTween(rate);
            _gaugeTween.Play();
            var subject = new Subject<Unit>();
            // Only OnCompleted is sent, never OnNext, so subscribers see an empty sequence that
            // ends when the tween completes.
            _gaugeTween.OnComplete(() => { subject.OnCompleted();});
            return subject;
        }
        
        /// <summary>
        /// ゲージ値の変更を行うtweenを生成する
        /// </summary>
        /// <param name="rate">ゲージの変更値</param>
        public Tween CreateGaugeTween(float rate)
        {
            // 再生Frameの調整
            float TweenAmount = Mathf.Abs(_gaugeRate.fillAmount - rate);
            // Duration in seconds is change × frame rate / 30. Going from 1.0 to 0.4 at 60 fps
            // gives 0.6 × 60 / 30 = 1.2 s; with the fallback rate of 15 it gives 0.3 s. An
            // unchanged rate gives a zero-length tween.
            float scale = TweenAmount * _flamerate/30;
                
            return DOTween.To(() => _gaugeRate.fillAmount, 
                e => _gaugeRate.fillAmount = e, rate, scale);
        }
    }
}
