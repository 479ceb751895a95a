// Stand-in for Unity's UI (UnityEngine.UI): ToggleGroup, which keeps at most one of its toggles on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] private bool _allowSwitchOff;

        private readonly List<Toggle> _toggles = new List<Toggle>();

        public bool allowSwitchOff
        {
            get { return _allowSwitchOff; }
            set { _allowSwitchOff = value; }
        }

        protected override void Start()
        {
            base.Start();
            EnsureValidState();
        }

        public void RegisterToggle(Toggle toggle)
        {
            if (!_toggles.Contains(toggle))
            {
                _toggles.Add(toggle);
            }
        }

        public void UnregisterToggle(Toggle toggle)
        {
            _toggles.Remove(toggle);
        }

        /// <summary>
        /// Turns every other toggle of the group off, so that the given one is the only one on.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            foreach (var other in _toggles.ToArray())
            {
                if (other == toggle || !other.isOn)
                {
                    continue;
                }
                if (sendCallback)
                {
                    other.isOn = false;
                }
                else
                {
                    other.SetIsOnWithoutNotify(false);
                }
            }
        }

        public bool AnyTogglesOn()
        {
            return _toggles.Any(t => t.isOn);
        }

        internal bool AnyOtherToggleOn(Toggle toggle)
        {
            return _toggles.Any(t => t != toggle && t.isOn);
        }

        public IEnumerable<Toggle> ActiveToggles()
        {
            return _toggles.Where(t => t.isOn);
        }

        /// <summary>
        /// Turns all toggles off, even where switching off is not allowed, as Unity does.
        /// </summary>
        public void SetAllTogglesOff(bool sendCallback = true)
        {
            var oldAllowSwitchOff = _allowSwitchOff;
            _allowSwitchOff = true;
            foreach (var toggle in _toggles.ToArray())
            {
                if (sendCallback)
                {
                    toggle.isOn = false;
                }
                else
                {
                    toggle.SetIsOnWithoutNotify(false);
                }
            }
            _allowSwitchOff = oldAllowSwitchOff;
        }

        /// <summary>
        /// A group that may not be all off turns its first toggle on; a group never keeps more
        /// than one on.
        /// </summary>
        private void EnsureValidState()
        {
            if (!_allowSwitchOff && !AnyTogglesOn() && _toggles.Count > 0)
            {
                _toggles[0].isOn = true;
                NotifyToggleOn(_toggles[0]);
            }
            var on = ActiveToggles().ToList();
            if (on.Count > 1)
            {
                NotifyToggleOn(on[0]);
            }
        }
    }
}
