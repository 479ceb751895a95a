/*
 * Positions the battle camera from a focus point and a zoom amount, and animates moves between
 * targets, follows a character and shakes sideways. Moves are computed from a stored baseline of
 * camera position, focus position and zoom. Each move adds the focus difference and a zoom-scaled
 * step along _zoomDifference to the baseline camera position. TargetZooming runs one zoom at a
 * time, commits the new baseline when it ends or is cancelled, and can switch on per-frame
 * following. Quaking drives a reactive quake amount whose changes shift the camera along x. Start
 * must run before Init or any zoom, because it creates the reactive properties and the
 * subscription set.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UniRx;
using Vexe.Runtime.Extensions;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Components.Camera.ZoomAnimation;
using BattleStage.Scripts.Components.Camera.QuakeAnimation;

namespace BattleStage.Scripts.Controller
{
    /// <summary>
    /// バトル用カメラ
    /// </summary>
    public class BattleCamera : MonoBehaviour
    {
        [Header("背景の真ん中のフォーカス位置")]
        [SerializeField]
        private Vector3 _defaultFocusPosition = new Vector3(0.0f, -1.8f, -33.5f);
        private Vector3 _currenFocusPosition;
        [Header("背景の真ん中を映すカメラの初期位置")]
        [SerializeField]
        private Vector3 _defaultCameraPostion = new Vector3(0.0f, 7.0f, -52.0f);
        private Vector3 _currentCameraPositon;
        [SerializeField, Header("キャラクターズーム時のオフセット")]
        private Vector3 _characterFocusOffset = new Vector3(0, -0.9f, 0);
        [SerializeField, Header("カメラズーム時の直線移動線")]
        private Vector3 _zoomDifference = new Vector3(0, 10.5f, -24);
        [Header("フォーカス対象に追従するかどうか")]
        [SerializeField]
        private bool _following;
        [Header("カメラのフォーカス対象")]
        [SerializeField]
        private GameObject _focusTarget;
        [Header("ズーム値")]
        [SerializeField, RangeReactiveProperty(MIN_ZOOM_AMOUNT, MAX_ZOOM_AMOUNT)]
        private FloatReactiveProperty _currentZoomAmount;
        private const float DEFAULT_ZOOM_AMOUNT = 50f;
        private const float MIN_ZOOM_AMOUNT = 0f;
        private const float MAX_ZOOM_AMOUNT = 100f;
        /// <summary>
        /// Camera offset per zoom unit: the default (0, 10.5, -24) divided by 100 gives (0, 0.105,
        /// -0.24).
        /// </summary>
        private Vector3 _deltaTargetZoom
        {
            get
            {
                return _zoomDifference / MAX_ZOOM_AMOUNT;
            }
        }
        private float _prevQuakeAmount = 0.0f;
        private const float DEFAULT_QUAKE_AMOUNT = 0.0f;
        private FloatReactiveProperty _currentQuakeAmount;
        private CompositeDisposable _subscriptions;

        private const string TRACKING_OBJECT_NAME = "camera_tracking";

        #region / *==============MonoBehaviour==============* /
        /// <summary>
        /// Replaces any serialized zoom value with the default 50. The quake subscription and the
        /// subscription set are tied to this object's lifetime.
        /// </summary>
        private void Start()
        {
            transform.position = _defaultCameraPostion;
            _currentCameraPositon = _defaultCameraPostion;
            _currenFocusPosition = _defaultFocusPosition;

            _currentZoomAmount = new FloatReactiveProperty(DEFAULT_ZOOM_AMOUNT);

            _currentQuakeAmount = new FloatReactiveProperty(DEFAULT_QUAKE_AMOUNT);
            _currentQuakeAmount.Subscribe(QuakeTo).AddTo(this);

            _subscriptions = new CompositeDisposable();
            _subscriptions.AddTo(this);
        }

        private void Update()
        {
            // While following, each frame moves the camera by how far the target's focus point has
            // moved since the last frame, at full step and with no zoom change. The result then
            // becomes the new baseline.
            if (!_following) return;

            var interpolatedFocusPosition = GetFocusPosition(_focusTarget, AvatarCameraTargetType.Self);

            FocusToTarget(interpolatedFocusPosition, _currentZoomAmount.Value, 1.0f);

            _currenFocusPosition = interpolatedFocusPosition;
            _currentCameraPositon = transform.position;
        }
        #endregion

        #region / *==============<< public >>==============* /
        /// <summary>
        /// バトル用カメラを初期化
        /// </summary>
        public void Init()
        {
            ResetPosition();
        }

        private void ResetPosition()
        {
            _following = false;
            transform.position = _defaultCameraPostion;
            _currentCameraPositon = _defaultCameraPostion;
            _currenFocusPosition = _defaultFocusPosition;
            _currentZoomAmount.Value = DEFAULT_ZOOM_AMOUNT;
        }

        /// <summary>
        /// 指定した対象にカメラを合わせます
        /// </summary>
        public void TargetZooming(AvatarCameraTargetZoomAction zoomData, ZoomAnimationType animationType)
        {
            // Disposing the previous zoom's subscription cancels it, which runs its DoOnCancel and
            // snaps that zoom to its end state before this one starts.
            _subscriptions.Clear();

            Observable.FromCoroutine(_ => TargetZoomingCore(zoomData, animationType))
                .DoOnCompleted(() =>
                {
                    FinalizeZooming(zoomData);
                })
                .DoOnCancel(() =>
                {
                    FocusToTarget(GetFocusPosition(zoomData.TargetObject, zoomData.TargetType), zoomData.ScaleSize, 1.0f);
                    FinalizeZooming(zoomData);
                })
                .Subscribe()
                .AddTo(_subscriptions);
        }

        private IEnumerator TargetZoomingCore(AvatarCameraTargetZoomAction zoomData, ZoomAnimationType animationType)
        {
            _following = false;
            var target = zoomData.TargetObject;
            // The baseline is fixed once here and not updated inside the loop, so each frame's
            // position is computed from the start, not from the previous frame.
            _currentCameraPositon = transform.position;

            yield return BattleHelper.PlayFramePerformance(zoomData.FlameSize, (t) =>
            {
                // The eased fraction runs from 0 to 1; at 1 the camera reaches the baseline plus
                // the full focus shift and zoom step.
                var interpolatedTime = ZoomAnimationTypeExt.Interpolation(
                                    animationType,
                                    0f,
                                    1f,
                                    t);
                FocusToTarget(GetFocusPosition(target, zoomData.TargetType), zoomData.ScaleSize, interpolatedTime);
            });

            // Only self-targeted zooms keep tracking the character afterwards.
            if (zoomData.TargetType == AvatarCameraTargetType.Self)
            {
                Follow(target);
            }
        }

        private void FinalizeZooming(AvatarCameraTargetZoomAction zoomData)
        {
            _currentCameraPositon = transform.position;
            // Committing focus and zoom makes the next move or follow step measure its differences
            // from where this zoom ended.
            _currenFocusPosition = GetFocusPosition(zoomData.TargetObject, zoomData.TargetType);
            _currentZoomAmount.Value = zoomData.ScaleSize;
        }

        private Vector3 GetFocusPosition(GameObject target, AvatarCameraTargetType type)
        {
            switch (type)
            {
                // Uses the first active child that has a child named camera_tracking, plus the
                // character offset. Without one, it falls back to the target's own position with
                // no offset.
                case AvatarCameraTargetType.Self:
                    var trackingObject = target
                    .GetChildren()
                    .Where(x => x.activeInHierarchy)
                    .Select(x => x.GetChild(TRACKING_OBJECT_NAME)).FirstOrDefault(x => x != null);

                    if (trackingObject != null)
                    {
                        return trackingObject.transform.position + _characterFocusOffset;
                    }
                    else
                    {
                        return target.transform.position;
                    }
                case AvatarCameraTargetType.Target:
                    return target.transform.position + _characterFocusOffset;
                // The target object is not read in this case.
                case AvatarCameraTargetType.Initial:
                    return _defaultFocusPosition;
                default:
                    return target.transform.position;
            }
        }

        private void FocusToTarget(Vector3 targetPosition, float targetZoomRate, float deltaPercent)
        {
            // Example: baseline zoom 50, target 80, t 1 and a focus shift of (2, 0, 0) move the
            // camera by (2, 0, 0) plus 30 × (0, 0.105, -0.24), giving (2, 3.15, -7.2) from the
            // baseline camera position.
            var diffFocusPosition = targetPosition - _currenFocusPosition;
            var diffZoomRate = targetZoomRate - _currentZoomAmount.Value;

            transform.position = CalcCameraPosition(diffFocusPosition, diffZoomRate, deltaPercent);
        }

        /// <summary>
        /// The second argument receives the zoom difference, not an absolute zoom; both shifts
        /// scale linearly with deltaPercent.
        /// </summary>
        private Vector3 CalcCameraPosition(Vector3 diffFocusPosition, float targetZoomRate, float deltaPercent)
        {
            var delta = diffFocusPosition * deltaPercent;
            var zoomDelta = _deltaTargetZoom * targetZoomRate * deltaPercent; // 倍率変化分

            return _currentCameraPositon + delta + zoomDelta;
        }

        private void Follow(GameObject target)
        {
            _following = true;
            _focusTarget = target;
        }
        #endregion

        #region / *==============<< Quake >>==============* /
        /// <summary>
        /// Must be run as a coroutine. Each loop step sets one frame's quake amount, interpolated
        /// over FlameSize frames from the amount at start toward QuakePower, and the amount returns
        /// to 0 at the end.
        /// </summary>
        public IEnumerator Quaking(AvatarCameraQuakeAction quakeData, QuakeAnimationType animationType)
        {
            var originQuakeAmount = _currentQuakeAmount.Value;
            _prevQuakeAmount = 0.0f;
            _currentQuakeAmount.Value = 0.0f;

            for (int i = 0; i < quakeData.FlameSize; i++)
            {
                _currentQuakeAmount.Value = QuakeAnimationTypeExt.Interpolation(
                                    animationType,
                                    originQuakeAmount,
                                    quakeData.QuakePower,
                                    i,
                                    quakeData.FlameSize);
                yield return null;
            }

            _currentQuakeAmount.Value = 0.0f;
        }

        private void QuakeTo(float quakeAmount)
        {
            // The shake shrinks with zoom: at zoom 50, a quake amount of 2 becomes 1.
            var easeAmount = _currentZoomAmount.Value / MAX_ZOOM_AMOUNT;
            var cameraPosition = gameObject.transform.position;
            // Only the change since the last applied offset is added, so offsets do not pile up:
            // going from 1 back to 0 moves x by -1.
            cameraPosition.x += (quakeAmount * easeAmount) - _prevQuakeAmount;
            gameObject.transform.position = cameraPosition;
            _prevQuakeAmount = (quakeAmount * easeAmount);
        }
        #endregion
    }
}
