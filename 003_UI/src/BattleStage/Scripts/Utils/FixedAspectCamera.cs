/*
 * Keeps a camera's visible area at the 1136x640 canvas ratio by shrinking and centering the
 * camera's viewport rect. Wider screens get side bars and taller screens get top and bottom bars.
 * Start sets the rect once, and Update sets it again whenever the camera aspect is not exactly
 * 1.775.
 */
using UnityEngine;

namespace BattleStage.Scripts.Utils
{
    /// <summary>
    /// カメラのAspectを固定する処理.
    /// </summary>
    [RequireComponent(typeof(Camera))]
    public class FixedAspectCamera : MonoBehaviour
    {
        //Canvasが想定している幅と高さ
        private const float CANVAS_WIDTH = 1136f;
        private const float CANVAS_HEIGHT = 640f;
        private Camera _camera;
        private float aspectRate;

        /// <summary>
        /// スクリーンを変更する
        /// </summary>
        private void UpdateScreenRate()
        {
            //カメラの表示を変えていく
            float size = CANVAS_HEIGHT / CANVAS_WIDTH;//Canvasのサイズから想定サイズを決め打つ

            //現在のゲーム画面のアスペクト比
            float screenSize = (float)Screen.height / (float)Screen.width;

            //想定サイズと比較して処理を分岐
            if (size > screenSize)
            {
                // Example: a 1920x1080 screen has ratio 0.5625, against a target of 0.5634, so the
                // viewport width is about 0.9984 and its left edge is about 0.0008.
                float width = screenSize / size;
                _camera.rect = new Rect((1.0f - width) * 0.5f, 0.0f, width, 1.0f);
            }
            else
            {
                // Example: a 1024x768 screen has ratio 0.75, so the viewport height is about 0.751
                // and its bottom edge is about 0.124.
                float height = size / screenSize;
                _camera.rect = new Rect(0f, (1.0f - height) * 0.5f, 1.0f, height);
            }
        }

        /// <summary>
        /// カメラのアスペクト比が想定の値と一致している
        /// </summary>
        /// <returns></returns>
        private bool IsChangeAspect()
        {
            // True only when the aspect is exactly 1.775, in which case Update skips the rect
            // work.
            return _camera.aspect == aspectRate;
        }

        // 初期時
        private void Start()
        {
            // 1.775 is 1136 divided by 640.
            aspectRate = 1.775f;
            _camera = GetComponent<Camera>();

            UpdateScreenRate();
        }

        // 更新
        private void Update()
        {
            if (IsChangeAspect()) return;

            UpdateScreenRate();
            // Makes the camera work out its aspect again from the new viewport, and that value is
            // what the next frame's check compares.
            _camera.ResetAspect();
        }
    }
}
