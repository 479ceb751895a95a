using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.Scripts.Common
{
    /// <summary>
    /// Turns the pointer on this object into input actions: a press released before the long
    /// press time is a Click, a press held that long is one LongPress.
    /// </summary>
    public class InputActionEventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        [SerializeField]
        private float _longPressSeconds = 0.5f;

        private readonly Subject<InputActionType> _onInputAction = new Subject<InputActionType>();
        private bool _isEnabled = true;
        private bool _isPressed;
        private bool _isLongPressed;
        private float _pressedTime;

        public IObservable<InputActionType> OnInputActionAsObservable()
        {
            return _onInputAction;
        }

        /// <summary>
        /// Every action, whichever type is named: the thumbnails pick theirs with a filter of their own
        /// (CommonItemThumbnail names Click for its long press, CommonEquipmentThumbnail LongPress for its click).
        /// </summary>
        public IObservable<InputActionType> OnInputActionAsObservable(InputActionType inputActionType)
        {
            return _onInputAction;
        }

        /// <summary>
        /// Actions repeated within this many frames of the last one are ignored.
        /// </summary>
        public IObservable<InputActionType> OnInputActionAsObservable(int ignoreFrames)
        {
            return _onInputAction.ThrottleFirstFrame(ignoreFrames);
        }

        public IObservable<InputActionType> OnInputActionAsObservable(InputActionCondition condition)
        {
            return OnInputActionAsObservable((int)condition);
        }

        public void EnableTrigger()
        {
            _isEnabled = true;
        }

        public void DisableTrigger()
        {
            _isEnabled = false;
            _isPressed = false;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (!_isEnabled)
            {
                return;
            }
            _isPressed = true;
            _isLongPressed = false;
            _pressedTime = Time.unscaledTime;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (_isPressed && !_isLongPressed)
            {
                _onInputAction.OnNext(InputActionType.Click);
            }
            _isPressed = false;
        }

        /// <summary>
        /// Leaving the object cancels the press.
        /// </summary>
        public void OnPointerExit(PointerEventData eventData)
        {
            _isPressed = false;
        }

        private void Update()
        {
            if (!_isPressed || _isLongPressed || Time.unscaledTime - _pressedTime < _longPressSeconds)
            {
                return;
            }
            _isLongPressed = true;
            _onInputAction.OnNext(InputActionType.LongPress);
        }
    }
}
