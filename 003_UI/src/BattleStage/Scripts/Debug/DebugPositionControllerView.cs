/*
 * Keeps a numbered UI label over a world object. Bind caches the world camera plus the UI camera
 * and canvas found under the battle UI node, then every frame projects the target's world position
 * to screen space and into the canvas rectangle's local space and writes that to the label's local
 * position. Both subscriptions end when this component is destroyed, and destroying the target
 * destroys the label too.
 */
namespace BattleStage.Scripts.Debug
{
    // The namespace BattleStage.Scripts.Debug hides UnityEngine.Debug here.
    using Debug = UnityEngine.Debug;
    using UI.Scripts.Page;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.UI;

    public class DebugPositionControllerView : MonoBehaviour
    {
        [SerializeField] private Text text;

        private Camera _targetCamera;

        private Camera _battlePvECamera;

        private Canvas _battleUiCanvas;

        public void Bind(GameObject target, BattleUiView uiNode, GameObject targetCamera, int index)
        {
            _targetCamera = targetCamera.GetComponent<Camera>();
            // uiNode needs direct children named "UiCamera" and "Canvas"; Find returns null
            // otherwise and the GetComponent call then throws.
            _battlePvECamera = uiNode.transform.Find("UiCamera").GetComponent<Camera>();
            _battleUiCanvas = uiNode.transform.Find("Canvas").GetComponent<Canvas>();

            // 無限ループでターゲットの追跡を行う
            Observable.EveryUpdate().Subscribe(_ => { SetViewPoint(target); }).AddTo(this);

            // Debug.unityLogger用
            target.OnDestroyAsObservable().Subscribe(_ =>
            {
                Debug.unityLogger.Log(target.name + "は破棄されました。");
                Destroy(gameObject);
            }).AddTo(this);

            // 名前を設定
            text.text = index.ToString();
        }

        private bool SetViewPoint(GameObject target)
        {
            transform.localPosition = ChangeCanvasPoint(target.transform.position);
            return true;
        }

        /// <summary>
        /// Target座標をバトルUIの座標にする
        /// </summary>
        /// <param name="ancrPoint"></param>
        /// <returns></returns>
        private Vector2 ChangeCanvasPoint(Vector3 ancrPoint)
        {
            // カメラをCanvas操作座標上に置き換える
            var pos = RectTransformUtility.WorldToScreenPoint(_targetCamera, ancrPoint);
            var canvasPos = pos;

            Vector2 movePos;
            // 操作キャラの座標
            RectTransformUtility.ScreenPointToLocalPointInRectangle(
                _battleUiCanvas.GetComponent<RectTransform>(),
                canvasPos,
                _battlePvECamera,
                out movePos);
            // The point is relative to the canvas rectangle's pivot, with the UI camera used as
            // the canvas's render camera.
            return movePos;
        }
    }
}
