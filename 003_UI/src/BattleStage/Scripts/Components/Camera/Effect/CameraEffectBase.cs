/*
 * Base for camera post-effects: Unity's OnRenderImage passes each rendered frame through the
 * serialized material, and subclasses animate that material's parameters over frames in
 * PlayEffect.
 */
using BattleStage.Scripts.Domain;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Components.Camera.Effect {
    public abstract class CameraEffectBase : MonoBehaviour
    {
        [SerializeField] protected Material _effectMaterial;

        public abstract IObservable<Unit> PlayEffect(int frameCount, float amount);

        protected void OnRenderImage(RenderTexture src, RenderTexture dest) {
            Graphics.Blit(src, dest, _effectMaterial);
        }
    }
}
