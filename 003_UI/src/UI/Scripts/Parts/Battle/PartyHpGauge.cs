/*
 * Drives a main and a sub HP gauge from an observable of party HP rates. The first value sets both
 * bars at once. Each later change tweens them, and on a drop the damage animation plays while the
 * sub bar starts its tween FollowWaitTime seconds after the main one, so it trails behind. Bind
 * clears earlier subscriptions so it can be called again, and Dispose releases them.
 */
using System;
using BattleStage.Scripts.Controller;
using DG.Tweening;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UnityEngine;
using UniRx;

namespace UI.Scripts.Parts.Battle
{
    [Serializable]
    public class PartyHpGauge : IDisposable
    {
        [SerializeField]
        private Gauge HpGaugeMain;
        
        [SerializeField]
        private Gauge HpGaugeSub;
        
        [SerializeField]
        private Animator DamageEffectAnimation;

        [SerializeField]
        [Header("HP ゲージの追従開始までの待機時間(秒)")]
        private float FollowWaitTime;

        private const string DAMAGE_ANIMATION_STATE = "BattleHeaderUiHpGauge_Damage";

        private readonly CompositeDisposable _subscriptions = new CompositeDisposable();
        private Tween _gaugeTween;

        public void Bind(IObservable<float> partyHpRateObservable)
        {
            _subscriptions.Clear();
            // An empty sequence, so the first Kill in UpdateGauge has a tween to stop.
            _gaugeTween = DOTween.Sequence();

            partyHpRateObservable
                .Take(1)
                .Subscribe(InitializeGauge)
                .AddTo(_subscriptions);

            // Pairwise emits only from the second value on, so a sequence 1.0, 0.7 first sets both
            // bars to 1.0, then sends the pair (1.0, 0.7) down the damage path.
            partyHpRateObservable
                .Pairwise()
                .Subscribe(UpdateGauge)
                .AddTo(_subscriptions);
        }

        public void Dispose()
        {
            _subscriptions.Dispose();
        }

        private void InitializeGauge(float rate)
        {
            HpGaugeMain.SetRate(rate);
            HpGaugeSub.SetRate(rate);
        }
        
        private void UpdateGauge(Pair<float> pair)
        {
            // Stops any tween still running, so a fast second change starts from wherever the bars
            // are now.
            _gaugeTween.Kill();

            if (IsIncreased(pair))
            {
                _gaugeTween = DOTween.Sequence()
                   .Join(HpGaugeMain.CreateGaugeTween(pair.Current))
                   .Join(HpGaugeSub.CreateGaugeTween(pair.Current))
                   .Play();
            }
            else
            {
                DamageEffectAnimation.Play(DAMAGE_ANIMATION_STATE);

                // Join starts the main tween at time 0 and Insert starts the sub tween at
                // FollowWaitTime within the same sequence.
                _gaugeTween = DOTween.Sequence()
                    .Join(HpGaugeMain.CreateGaugeTween(pair.Current))
                    .Insert(FollowWaitTime, HpGaugeSub.CreateGaugeTween(pair.Current))
                    .Play();
            }
        }

        private bool IsIncreased(Pair<float> pair)
        {
            // Only a strictly positive difference counts as an increase, so an unchanged rate goes
            // through the damage branch.
            return pair.Current - pair.Previous > 0;
        }
    }
}
