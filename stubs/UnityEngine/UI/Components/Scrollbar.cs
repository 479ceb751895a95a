// Stand-in for Unity's UI (UnityEngine.UI): Scrollbar, a position between 0 and 1.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float>
        {
        }

        [SerializeField] [Range(0f, 1f)] private float _value;
        [SerializeField] private ScrollEvent _onValueChanged = new ScrollEvent();

        public ScrollEvent onValueChanged
        {
            get { return _onValueChanged; }
            set { _onValueChanged = value; }
        }

        public float value
        {
            get { return _value; }
            set { Set(value, true); }
        }

        public virtual void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        private void Set(float input, bool sendCallback)
        {
            // Unity's Scrollbar stores an input outside 0 to 1 as it is. This stub clamps it, so
            // 1.2 becomes 1.
            var clamped = Mathf.Clamp01(input);
            if (_value == clamped)
            {
                return;
            }
            _value = clamped;
            if (sendCallback)
            {
                _onValueChanged.Invoke(clamped);
            }
        }
    }
}
