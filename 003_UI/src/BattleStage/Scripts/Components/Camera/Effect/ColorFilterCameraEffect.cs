/*
 * Post-effect that composites a loaded image through a material, using a second camera found by
 * name. LoadResource loads the image, and PlayEffect binds it to the material and fades the
 * material's opacity frame by frame. EnabledEffect switches that camera between drawing to the
 * screen and rendering into a texture that a raw-image object displays.
 */
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.BackGround;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace BattleStage.Scripts.Components.Camera.Effect {
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    public class ColorFilterCameraEffect : CameraEffectBase {
        [SerializeField] protected GameObject _rawImage;
        protected UnityEngine.Camera _camera;
        private bool _enabledEffect;
        [SerializeField] private RenderTexture _renderTexture;
        private Texture _texture;
        public float Opacity { get; private set; }

        /// <summary>
        /// Requires Start to have run, because the setter uses the camera Start finds; before that
        /// _camera is null and the setter throws.
        /// </summary>
        public bool EnabledEffect {
            set {
                _enabledEffect = value;
                if (_enabledEffect) {
                    _camera.clearFlags = CameraClearFlags.SolidColor;
                    _camera.targetTexture = _renderTexture;
                    _rawImage.SetActive( true );
                } else {
                    _camera.clearFlags = CameraClearFlags.Depth;
                    _camera.targetTexture = null;
                    _rawImage.SetActive( false );
                }
            }
            get { return _enabledEffect; }
        }

        // Use this for initialization
        void Start() {
            var targetCamera = GameObject.Find("effect_retract_camera");
            _camera = targetCamera.GetComponent<UnityEngine.Camera>();
            EnabledEffect = false;
        }

        /// <summary>
        /// Each subscription starts its own load. The load is bound to this component's lifetime
        /// rather than to the returned subscription, and disposing that subscription only writes a
        /// log line.
        /// </summary>
        public IObservable<Unit> LoadResource(string resourceID)
        {
            return Observable.Create<Unit>(observer =>
            {
                BackGroundResourceLoader.LoadImage(resourceID)
                    .Subscribe(sprite =>
                    {
                        _texture = sprite.texture;
                        _rawImage.GetComponent<RawImage>().enabled = true;
                        observer.OnNext(Unit.Default);
                        observer.OnCompleted();
                    })
                    .AddTo(this);

                return Disposable.Create(() =>
                {
                    Debug.unityLogger.Log(resourceID + "を読み込みました");
                });
            });
        }

        /// <summary>
        /// While enabled, the frame goes through the material into _renderTexture and dest is left
        /// unwritten; otherwise the frame is copied unchanged.
        /// </summary>
        protected void OnRenderImage(RenderTexture src, RenderTexture dest) {
            if (EnabledEffect) {
                Graphics.Blit(src, _renderTexture, _effectMaterial);
            } else {
                Graphics.Blit(src, dest);
            }
        }

        public override IObservable<Unit> PlayEffect(int frameCount, float opacity) {
            // Uses the texture from the last completed LoadResource; before any load it is null.
            _effectMaterial.SetTexture("_ResourceTex", _texture);
            return Observable.FromCoroutine(
                cancellationToken => UpdateEffect(frameCount, opacity, cancellationToken));
        }

        /// <summary>
        /// Runs frameCount + 1 steps, one per frame, lerping from the current opacity while t rises
        /// from 0 to 1, so fading from 0 to 1 over 2 frames gives 0, 0.5, 1. Cancelling resets
        /// opacity to 0, not to its starting value.
        /// </summary>
        private IEnumerator UpdateEffect(int frameCount, float opacity, CancellationToken cancellationToken) {
            var time = 0;
            while (time <= frameCount) {
                if (cancellationToken.IsCancellationRequested) {
                    Opacity = 0;
                    _effectMaterial.SetFloat("_Opacity", Opacity);
                    yield break;
                }

                Opacity = Mathf.Lerp(Opacity, opacity, frameCount > 0 ? (float)time / frameCount : 1f);
                _effectMaterial.SetFloat("_Opacity", Opacity);
                yield return null;
                ++time;
            }
        }
    }
}
