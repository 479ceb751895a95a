/*
 * Places an arrow sprite just outside the edge of a named UI object, pointing away from it at a
 * given angle. Bind finds the target, or a child of it given by path, and UpdateTransform sets the
 * arrow's position and rotation. CalculatePosition turns the angle into a direction, with 0 as up
 * and angles running clockwise. RaycastTargetEdge then finds where that direction leaves the
 * target's rect by using a temporary EdgeCollider2D, and the arrow is pushed out by half its
 * height. A target with no RectTransform, or a ray that hits nothing, throws.
 */
using System;
using UI.Scripts.Interfaces.Common;
using UnityEngine;
using Quaternion = UnityEngine.Quaternion;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

namespace UI.Scripts.Parts.Common
{
    public class ArrowIconView : MonoBehaviour
    {
        public void Bind(IArrowIconViewModel viewModel)
        {
            // GameObject.Find matches only active objects; if nothing is found, the arrow keeps
            // its current placement.
            GameObject target = GameObject.Find(viewModel.Target);
            if (target == null)
            {
                return;
            }
            
            // 子要素を使用する場合はPathにて設定する
            if (!string.IsNullOrEmpty(viewModel.Path))
            {
                // Path must name an existing child; otherwise transform.Find returns null and
                // reading gameObject throws.
                target = target.transform.Find(viewModel.Path).gameObject;
            }
            
            // C# % keeps the sign, so 450 becomes 90 and -90 stays -90; sine and cosine handle
            // either.
            UpdateTransform(target, viewModel.Rotation % 360, viewModel.Offset);
        }

        /// <summary>
        /// 矢印画像の座標と回転度を更新する
        /// </summary>
        /// <param name="target"></param>
        /// <param name="rotation"></param>
        /// <param name="offset"></param>
        private void UpdateTransform(GameObject target, int rotation, Vector2 offset)
        {
            RectTransform arrow = GetComponent<RectTransform>();

            // ターゲットの回転度と座標を反映させる
            arrow.position = CalculatePosition(target, rotation);
            // The offset is in the parent's unscaled units, so with a parent scale of 0.5 an
            // offset of (20, 0) moves the arrow 10 units right.
            arrow.position += new Vector3(offset.x * transform.parent.localScale.x, offset.y * transform.parent.localScale.y, 0);
            // The Z angle is negated because Unity's positive Z rotation is counter-clockwise,
            // while the direction vector treats angles as clockwise from up.
            arrow.rotation = Quaternion.Euler(0, 0, -rotation);
        }

        /// <summary>
        /// ターゲットの中央より外側の、指定した角度の位置を計算する
        /// </summary>
        /// <param name="target"></param>
        /// <param name="rotation"></param>
        /// <returns></returns>
        private Vector2 CalculatePosition(GameObject target, int rotation)
        {
            // 矢印の大きさを取得する
            Rect arrowRect = GetComponent<RectTransform>().rect;

            // Example: a rotation of 90 gives (1, 0); with an arrow height of 40 and a parent Y
            // scale of 0.5, the returned point is the right-edge hit plus (10, 0).
            Vector2 direction = RotationToVector2(rotation);
            
            // ターゲットの指定の角度の位置を取得
            Vector2 targetEdge = RaycastTargetEdge(target, direction);

            // edge + direction * arrow * 0.5
            return targetEdge + direction * arrowRect.height / 2 * transform.parent.localScale.y;
        }

        /// <summary>
        /// ターゲットと指定した角度の線が交わる位置を取得する
        /// </summary>
        /// <param name="target"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        private Vector2 RaycastTargetEdge(GameObject target, Vector2 direction)
        {
            // ターゲットにコライダーを付ける
            var edgeCollider = target.AddComponent<EdgeCollider2D>();

            var targetRect = target.GetComponent<RectTransform>();
            if (targetRect == null)
            {
                throw new Exception($"{nameof(ArrowIconView)}: Target has no {nameof(RectTransform)} component");
            }

            // ターゲットの大きさを取得する
            var rect = targetRect.rect;

            // コライダーに適応する
            edgeCollider.points = new Vector2[]
            {
                rect.min,
                new Vector2(rect.xMax, rect.yMin),
                rect.max,
                new Vector2(rect.xMin, rect.yMax),
            };

            edgeCollider.isTrigger = true;
            
            // ターゲットと線の交点を取得する
            var origin = (Vector2) targetRect.position + rect.center * this.transform.parent.localScale.x;
            var hit = Physics2D.Raycast(origin, direction);

            // Destroy takes effect at the end of the frame, after the hit has already been read.
            Destroy(edgeCollider);
            
            if (hit.collider == null)
            {
                throw new Exception($"{nameof(ArrowIconView)}: Target point on edge could not be found by raycasting");
            }

            return hit.point;
        }

        /// <summary>
        /// 角度を方向ベクトルに変換する
        /// </summary>
        /// <param name="rotation"></param>
        /// <returns></returns>
        private Vector2 RotationToVector2(int rotation)
        {
            float rad = Mathf.Deg2Rad * rotation;
            
            return new Vector2(Mathf.Sin(rad), Mathf.Cos(rad));
        }
    }
}
