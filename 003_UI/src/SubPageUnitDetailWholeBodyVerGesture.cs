/*
 * Pinch-zooms and drags a large image inside a fixed screen area. Each frame, Awake's Update
 * subscription runs three steps in order. First it reads touch and mouse input into the scale and
 * pointer state. Then it writes the scale to the target's local scale. Last it adds the pointer
 * delta to the clamped move and writes it as the world position. Scale is clamped to 0.25–1, and
 * the allowed movement grows with scale.
 */
using UI.Scripts.Common;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class SubPageUnitDetailWholeBodyVerGesture : MonoBehaviour
{
    enum Mouse
    {
        LEFT_BUTTON,
        RIGHT_BUTTON,
        MIDDLE_BUTTON
    }

    const float MAX_SCALE = 1;
    const float MIN_SCALE = 0.25f;
    const float INITIAL_SCALE = 0.25f;
    const float IMAGE_WIDTH = 4544;
    const float IMAGE_HEIGHT = 2560;
    const float SCREEN_WIDTH = 1136;
    const float SCREEN_HEIGHT = 640;
    /// <summary>
    /// Worked values: MIN_X = -(2272 - 568) = -1704, MAX_X = 1704, MIN_Y = -960, MAX_Y = 960.
    /// </summary>
    const float MIN_X = -(IMAGE_WIDTH / 2 - SCREEN_WIDTH / 2);
    const float MIN_Y = -(IMAGE_HEIGHT / 2 - SCREEN_HEIGHT / 2);
    const float MAX_X = IMAGE_WIDTH / 2 - SCREEN_WIDTH / 2;
    const float MAX_Y = IMAGE_HEIGHT / 2 - SCREEN_HEIGHT / 2;
    /// <summary>
    /// AREA_WIDTH = 3408 and AREA_HEIGHT = 1920, the full span between the min and max bounds
    /// above.
    /// </summary>
    const float AREA_WIDTH = IMAGE_WIDTH - SCREEN_WIDTH;
    const float AREA_HEIGHT = IMAGE_HEIGHT - SCREEN_HEIGHT;

    readonly Rect MOVE_AREA = new Rect(MIN_X, MIN_Y, AREA_WIDTH, AREA_HEIGHT);

    /// <summary>
    /// Ratio of the target's world scale to its local scale. Move limits are multiplied by it
    /// because the position is assigned in world space.
    /// </summary>
    Vector3 _outsideScale;
    //拡縮対象のRectTransform
    [SerializeField]
    RectTransform _targetRectTransform;
    float _currentScale;
    Vector2 _currentMove;
    bool _isPinch;
    /// <summary>
    /// Finger distance that would map to scale 1. It is set when a pinch starts.
    /// </summary>
    float max_distance;
    Vector3 _contentCenter;
    Vector3 _scalingCenter;
    float _previousScale;

    Vector3 CurrentPoint { get; set; }
    Vector3 PreviousPoint { get; set; }
    /// <summary>
    /// Pointer movement in world space since the previous frame. It is zero whenever PreviousPoint
    /// has been set equal to CurrentPoint.
    /// </summary>
    Vector2 DragOrSwipe
    {
        get
        {
            Vector3 outsideScaledDragOrSwipe = CurrentPoint - PreviousPoint;
            return new Vector2(outsideScaledDragOrSwipe.x, outsideScaledDragOrSwipe.y);
        }
    }
    float  CurrentScale
    {
        get
        {
            return _currentScale;
        }
        set
        {
            // Example: assigning 2 stores 1, and assigning 0.1 stores 0.25.
            _currentScale = Mathf.Clamp(value, MIN_SCALE, MAX_SCALE);
        }
    }
    Vector2 CurrentMove
    {
        get
        {
            return _currentMove;
        }
        set
        {
            // The limits are half the overflow of the scaled image past the screen, times the
            // parent's scale, so at 0.25 the range is zero and the image cannot move.
            value.x = Mathf.Clamp(value.x, -(IMAGE_WIDTH * _currentScale - SCREEN_WIDTH) / 2 * _outsideScale.x, (IMAGE_WIDTH * _currentScale - SCREEN_WIDTH) / 2 * _outsideScale.x);
            value.y = Mathf.Clamp(value.y, -(IMAGE_HEIGHT * _currentScale - SCREEN_HEIGHT) / 2 * _outsideScale.y, (IMAGE_HEIGHT * _currentScale - SCREEN_HEIGHT) / 2 * _outsideScale.y);
            _currentMove = value;
        }
    }
    Vector3 GlobalMousePosition
    {
        get
        {
            // The z passed in is the negated camera local z, which sets how far in front of the
            // camera the screen point is projected.
            return
                Camera.main.ScreenToWorldPoint(
                                               new Vector3(
                                                           Input.mousePosition.x,
                                                           Input.mousePosition.y,
                                                           -Camera.main.transform.localPosition.z
                                                          )
                                              );
        }
    }

    void Awake()
    {
        MultiTouchController.Instance.ActivateMultiTouch().AddTo(this);

        // 拡縮初期化
        CurrentScale = INITIAL_SCALE;

        // Read once in Awake, before any scale is applied, so later changes to parent scale are
        // not picked up.
        _outsideScale.x = _targetRectTransform.lossyScale.x / _targetRectTransform.localScale.x;
        _outsideScale.y = _targetRectTransform.lossyScale.y / _targetRectTransform.localScale.y;
        _outsideScale.z = _targetRectTransform.lossyScale.z / _targetRectTransform.localScale.z;
        this.UpdateAsObservable().Subscribe(
            _ =>
            {
                Controll();
                ApplayScale();
                ApplayMove();
            }
        );
    }

    void Controll()
    {
        MobileControl();
    }

    void PCControll()
    {
        float mouseWheelDelta = Input.GetAxis("Mouse ScrollWheel");
        if (Mathf.Abs(mouseWheelDelta) > 0)
        {
            _contentCenter = CurrentMove;
            _scalingCenter = GlobalMousePosition;
            _scalingCenter.z = 0;
            SetScale(mouseWheelDelta);
        }
        OnMouseDrag();
    }

    /// <summary>
    /// A pinch starts when exactly two touches are seen. It ends on the first frame with fewer than
    /// two, and that frame returns without rescaling.
    /// </summary>
    void MobileControl()
    {
        if (_isPinch)
        {
            if (Input.touchCount < 2)
            {
                _isPinch = false;
                return;
            }
            _contentCenter = CurrentMove;
            _scalingCenter = GlobalMousePosition;
            _scalingCenter.z = 0;

            _previousScale = CurrentScale;

            //新しく適用される拡大率
            float current_distance = Vector2.Distance(Input.touches[0].position, Input.touches[1].position);
            // Scale follows the finger distance. Example: starting a pinch at scale 0.5 with
            // fingers 300 apart gives max_distance 600. Spreading the fingers to 450 then gives
            // 450 / 600 = 0.75.
            CurrentScale = current_distance / max_distance;

            // Scales the content's offset from the scaling center by the ratio of new scale to
            // old. Example: center 0, content 100, scale 0.5 to 0.75 gives 100 × 1.5 = 150, which
            // the CurrentMove setter then clamps.
            Vector3 pos = _scalingCenter + (_contentCenter - _scalingCenter) * (CurrentScale / _previousScale);

            CurrentMove = pos;
        }
        else 
        {
            if (Input.touchCount == 2)
            {
                _isPinch = true;
                float current_distance = Vector2.Distance(Input.touches[0].position, Input.touches[1].position);
                // Dividing by the current scale makes the first pinch frame keep the present scale
                // instead of jumping.
                max_distance = current_distance / CurrentScale;
            }

            if(!_isPinch)
            OnMouseDrag();
            else
            {
                // Copying CurrentPoint makes the drag delta zero on the frame the pinch begins, so
                // that frame does not also pan.
                PreviousPoint = CurrentPoint;
            }
        }

    }

    /// <summary>
    /// 拡縮させる
    /// </summary>
    /// <param name="value"></param>
    void SetScale(float value)
    {
        _previousScale = CurrentScale;

        // 拡縮
        CurrentScale += value;
        Vector3 pos = _scalingCenter + (_contentCenter - _scalingCenter) * (CurrentScale / _previousScale);

        CurrentMove = pos;
    }

    void OnMouseDrag()
    {
        // Setting PreviousPoint equal to CurrentPoint first means that once the button is
        // released, the delta drops to zero.
        PreviousPoint = CurrentPoint;
        // Touch が始まったとき
        if (Input.GetMouseButtonDown((int)(Mouse.LEFT_BUTTON)))
        {
            // On the press frame both points take the same position, so a new drag does not jump
            // from wherever the last drag ended.
            PreviousPoint = GlobalMousePosition;
        }
        // Touch 中
        if (Input.GetMouseButton((int)(Mouse.LEFT_BUTTON)))
        {
            CurrentPoint = GlobalMousePosition;
        }
    }

    /// <summary>
    /// 拡縮適用
    /// </summary>
    void ApplayScale()
    {
        // 拡縮適用
        _targetRectTransform.localScale = new Vector3(CurrentScale, CurrentScale, 1);
    }

    /// <summary>
    /// 移動適用
    /// </summary>
    void ApplayMove()
    {
        // 移動適用
        CurrentMove = CurrentMove + DragOrSwipe;
        // The setter in the line above clamps the sum before it is assigned as the world position.
        _targetRectTransform.position = CurrentMove;
    }
}
