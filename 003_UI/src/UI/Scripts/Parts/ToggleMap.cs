/*
 * Keeps a keyed set of toggles in step with a selection dictionary copied from the caller, plus a
 * second copy kept as the initial state. Toggles are registered with Add. SetObservation then
 * copies each toggle's changes into the selection, and InitializeToggleState pushes the selection
 * onto the toggles before letting those changes through. The two reset coroutines set the toggles
 * all off or back to the initial copy.
 */
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class ToggleMap<T> where T : struct
    {
        readonly Dictionary<T, Toggle> _map = new Dictionary<T, Toggle>();
        readonly Dictionary<T, bool> _selection;
        readonly Dictionary<T, bool> _initialSelection;
        bool _initialized;

        public ToggleMap(Dictionary<T, bool> selection)
        {
            // Both copies are separate from the caller's dictionary, so later edits on either side
            // do not carry over.
            _selection = new Dictionary<T, bool>(selection);
            _initialSelection = new Dictionary<T, bool>(selection);
        }

        public Dictionary<T, bool> Selection => _selection;

        public void Add(T key, Toggle toggle)
        {
            // A duplicate key throws, as Dictionary.Add does.
            _map.Add(key, toggle);
        }

        public void SetObservation(Component parent)
        {
            // Only toggles added before this call are observed.
            foreach (var pair in _map)
            {
                var toggle = pair.Value;
                var filterType = pair.Key;
                toggle.OnValueChangedAsObservable()
                    .Where(_ => _initialized)
                    .Subscribe(isOn =>
                    {
                        _selection[filterType] = isOn;
                    })
                    .AddTo(parent);
            }
        }

        public IEnumerator InitializeToggleState()
        {
            foreach (var map in _map)
            {
                // Every registered key must be in the selection, or the indexer throws.
                map.Value.isOn = _selection[map.Key];
            }
            _initialized = true;
            yield return null;
        }

        public IEnumerator ResetToggles()
        {
            foreach (var toggle in _map.Values)
            {
                // Once the map is observed and initialized, these changes also flow into the
                // selection and clear every key.
                toggle.isOn = false;
            }

            yield return null;
        }

        public IEnumerator ResetTogglesOnInitial()
        {
            foreach (var map in _map)
            {
                map.Value.isOn = _initialSelection[map.Key];
            }

            yield return null;
        }
    }
}
