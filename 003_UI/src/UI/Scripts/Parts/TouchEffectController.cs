/*
 * Spawns a short-lived effect wherever a touch ends or the left mouse button is released, parented
 * under a canvas. Start keeps only the first instance across scene loads and records the canvas
 * size and scale. CreateEffect uses these to drop positions outside the canvas width. Effects are
 * destroyed after a fixed time or, while time is stopped, once their animators are near the end.
 * Pause clears existing effects and blocks new ones until Resume.
 */
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// タッチ時エフェクトコントローラー
    /// </summary>
    public class TouchEffectController : SingletonMonoBehaviour<TouchEffectController>
    {

        /// <summary>
        /// エフェクトオブジェクト
        /// </summary>
        [SerializeField]
        GameObject _effect;

        /// <summary>
        /// エフェクトアンカー
        /// </summary>
        [SerializeField]
        Canvas _canvas;

        /// <summary>
        /// キャンパスの深さ
        /// </summary>
        const float EffectCanvasPositionZ = 15f;

        /// <summary>
        /// エフェクト時間
        /// </summary>
        const float EffectTime = 0.4f;

        /// <summary>
        /// キャンパスのサイズ
        /// </summary>
        Vector2 _canvasSize;

        /// <summary>
        /// キャンパスの大きさ倍数
        /// </summary>
        Vector2 _canvasLossyScale;

        /// <summary>
        /// ポーズ
        /// </summary>
        bool _paused;

        /// <summary>
        /// 2重起動フラグ
        /// </summary>
        static bool _created = false;
        
        /// <summary>
        /// Removes every child of the canvas, which is where CreateEffect places each effect.
        /// </summary>
        public void DestroyAll()
        {
            foreach (Transform child in _canvas.gameObject.transform)
                Destroy(child.gameObject);
        }

        public void Pause()
        {
            DestroyAll();
            _paused = true;
        }

        public void Resume()
        {
            _paused = false;
        }

        /// <summary>
        /// 起動時初期化場処理
        /// </summary>
        void Start () {
            // _created is static, so it is shared by all instances. The first one to run Start
            // keeps itself and persists across scene loads, and any later one destroys its own
            // object.
            if (!_created)
            {
                RectTransform rect = _canvas.GetComponent<RectTransform>();
                // スクリーンサイズを保存しておく
                _canvasSize = rect.sizeDelta;

                // キャンパスの大きさ倍数を保存しておく
                _canvasLossyScale = _canvas.transform.lossyScale;

                _created = true;
                DontDestroyOnLoad(this);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// 毎フレーム処理
        /// </summary>
        void Update ()
        {
            // Only the last touch in the list is checked each frame, and the mouse is checked only
            // when there are no touches.
            if (Input.touchCount > 0)
            {
                var touch = Input.GetTouch(Input.touchCount - 1);
                if (touch.phase == TouchPhase.Ended)
                {
                    CreateEffect(touch.position.x, touch.position.y);
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                CreateEffect(Input.mousePosition.x, Input.mousePosition.y);
            }
        }

        /// <summary>
        /// エフェクト生成
        /// </summary>
        /// <param name="posX">X座標</param>
        /// <param name="posY">Y座標</param>
        void CreateEffect(float posX, float posY)
        {
            // Also skips when there is no main camera, since the conversion below needs one.
            if (_paused || !Camera.main)
            {
                return;
            }

            //画面座標から三次元座標変換してエフェクト生成
            var effectOverlayPos = Camera.main.ScreenToWorldPoint(new Vector3(posX,posY, EffectCanvasPositionZ));
            // キャンバスの外で生成しない
            if (effectOverlayPos.x > _canvasSize.x * _canvasLossyScale.x * 0.5f ||
                effectOverlayPos.x < _canvasSize.x * _canvasLossyScale.x * -0.5f)
            {
                return;
            }
            var go = Instantiate(_effect, effectOverlayPos, Quaternion.identity, _canvas.transform);

            // The timed Destroy is used only while time is running. With the time scale at zero,
            // the object is instead destroyed once every animator under it reports normalizedTime
            // over length above 0.9; a state of length 2 needs normalizedTime above 1.8. Last
            // waits for all of them.
            if (Time.timeScale != 0)
            {
                Destroy(go, EffectTime);
            }
            else
            {
                go.GetComponentsInChildren<Animator>()
                    .ToObservable()
                    .SelectMany(animation =>
                        animation.OnAnimatorMoveAsObservable()
                            .Select(_ => animation.GetCurrentAnimatorStateInfo(0))
                            .Where(state => state.normalizedTime / state.length > 0.9f)
                            .First())
                    .Last()
                    .Subscribe(_ => Destroy(go));
            }
        }
    }
}
