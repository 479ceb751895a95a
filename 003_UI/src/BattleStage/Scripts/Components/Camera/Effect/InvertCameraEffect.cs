/*
 * Post-effect that sets the material's blend value and ramps its amount toward it over frames,
 * resetting the amount to 0 if cancelled.
 */
using System.Collections;
using BattleStage.Scripts.Domain;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Components.Camera.Effect {
    public class InvertCameraEffect : CameraEffectBase {
        public float Amount { get; private set; }

        public override IObservable<Unit> PlayEffect(int frameCount, float blendValue) {
            // _BlendValue takes the target at once while _Amount approaches it in UpdateEffect. A
            // negative frameCount skips the loop and leaves _Amount unchanged.
            _effectMaterial.SetFloat("_BlendValue", blendValue);
            return Observable.FromCoroutine(
                cancellationToken => UpdateEffect(frameCount, blendValue, cancellationToken));
        }

        private IEnumerator UpdateEffect(int frameCount, float blendValue, CancellationToken cancellationToken) {
            var time = 0;
            while (time <= frameCount) {
                if (cancellationToken.IsCancellationRequested) {
                    Amount = 0;
                    _effectMaterial.SetFloat("_Amount", Amount);
                    yield break;
                }

                // Going from 0 toward 1 over 4 frames gives 0, 0.25, 0.625, 0.906, 1.
                Amount = Mathf.Lerp(Amount, blendValue, frameCount > 0 ? (float)time / frameCount : 1f);
                _effectMaterial.SetFloat("_Amount", Amount);
                yield return null;
                ++time;
            }
        }
    }
}
