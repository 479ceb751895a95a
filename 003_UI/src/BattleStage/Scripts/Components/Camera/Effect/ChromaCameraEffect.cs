using System.Collections;
using BattleStage.Scripts.Domain;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

namespace BattleStage.Scripts.Components.Camera.Effect {
    public class ChromaCameraEffect : CameraEffectBase {
        public float Power { get; private set; }

        /// <summary>
        /// The returned observable is cold, so the ramp starts only on subscribe. Disposing it
        /// resets the effect to zero.
        /// </summary>
        public override IObservable<Unit> PlayEffect(int frameCount, float power) {
            return Observable.FromCoroutine(
                cancellationToken => UpdateEffect(frameCount, power, cancellationToken));
        }

        private IEnumerator UpdateEffect(int frameCount, float power, CancellationToken cancellationToken) {
            var time = 0;
            while (time <= frameCount) {
                if (cancellationToken.IsCancellationRequested) {
                    Power = 0;
                    _effectMaterial.SetFloat("_Power", Power);
                    yield break;
                }

                // Lerping from the current Power toward the goal with a growing t gives an eased
                // curve that reaches the goal exactly at time == frameCount. frameCount 0 jumps
                // straight to the goal on the first step.
                Power = Mathf.Lerp(Power, power, frameCount > 0 ? (float)time / frameCount : 1f);
                _effectMaterial.SetFloat("_Power", Power);
                yield return null;
                ++time;
            }
        }
    }
}
