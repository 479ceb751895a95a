/*
 * Lifts one scene object above the tutorial's touch shield and later puts it back. Bind stores the
 * view model and at once reparents the target under the shield and shifts it by OffsetX. When
 * DisableClicks is set, Bind also switches off buttons, raycast targets and pointer triggers below
 * the target, recording their old values in one chained delegate. Restore undoes the offset,
 * replays the recorded values, returns the object to its old parent and sibling index, then
 * removes this component, so it depends on state captured by Bind.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Triggers;
using System.Collections.Generic;

namespace Tutorial
{
    public class HighlightView : MonoBehaviour
    {
        private HighlightViewModel _viewModel;

        private GameObject _highlightGameObject;

        private Transform _parent;

        private const string TOUCH_SHIELD_NAME = @"TouchShieldCanvas";

        private delegate void RestoreState();
        private RestoreState _restoreState;

        private int _highlightObjectIdx;


        public void Bind(HighlightViewModel viewModel)
        {
            _viewModel = viewModel;
            HighlightGameObject();
        }

        public void Restore()
        {
            RestoreGameObject();
            Destroy(this);
        }

        private void HighlightGameObject()
        {
            // The shield is looked for in turn: an object named TouchShieldCanvas, else the parent
            // of the object named by GreyFilterView.GAME_OBJECT_NAME, else the Canvas/Image child
            // of OverlayPrefabNode.
            var touchShield = GameObject.Find(TOUCH_SHIELD_NAME);
            if (touchShield == null)
            {
                var filter = GameObject.Find(GreyFilterView.GAME_OBJECT_NAME);
                if (filter != null)
                {
                    touchShield = filter.transform.parent.gameObject;
                }
            }
            if (touchShield == null)
            {
                var overlay = GameObject.Find("OverlayPrefabNode");
                touchShield = overlay.transform.Find("Canvas/Image").gameObject;
            }

            _highlightGameObject = GameObject.Find(_viewModel.GameObjectName);
            // When the target is missing, nothing is moved and _highlightGameObject stays null,
            // which makes RestoreGameObject return at once.
            if (_highlightGameObject == null)
            {
                Debug.Log("highlight object not found: " + _viewModel.GameObjectName);
                return;
            }
            if (!string.IsNullOrEmpty(_viewModel.Path))
            {
                _highlightGameObject = _highlightGameObject.transform.Find(_viewModel.Path).gameObject;
            }

            // The sibling index is read after the Path lookup, so it belongs to the object that is
            // moved, and RestoreGameObject puts that object back at its own place.
            _highlightObjectIdx = _highlightGameObject.transform.GetSiblingIndex();
            _parent = _highlightGameObject.transform.parent;
            // Passing true keeps the object's world position, so it stays where it was on screen
            // while it moves under the shield.
            _highlightGameObject.transform.SetParent(touchShield.transform, true);

            var rt = _highlightGameObject.GetComponent<RectTransform>();
            // Without a RectTransform, the offset and the click disabling are skipped;
            // RestoreGameObject checks the same component, and _restoreState stays null.
            if (rt == null)
            {
                return;
            }
            rt.anchoredPosition = rt.anchoredPosition + new Vector2(_viewModel.OffsetX, 0);
            if (_viewModel.DisableClicks)
            {
                SaveStateAndDisable<Button>(
                    (btn, state) => btn.interactable = state,
                    btn => btn.interactable);
                SaveStateAndDisable<Image>(
                    (img, state) => img.raycastTarget = state,
                    img => img.raycastTarget);
                SaveStateAndDisable<Text>(
                    (txt, state) => txt.raycastTarget = state,
                    txt => txt.raycastTarget);
                SaveStateAndDisable<ObservablePointerUpTrigger>(
                    (c, state) => c.enabled = state,
                    c => c.enabled);
                SaveStateAndDisable<ObservablePointerExitTrigger>(
                    (c, state) => c.enabled = state,
                    c => c.enabled);
                SaveStateAndDisable<ObservablePointerDownTrigger>(
                    (c, state) => c.enabled = state,
                    c => c.enabled);
            }
        }

        /// <summary>
        /// For each component of type T on the target or its children, a closure holding its
        /// current value is appended to _restoreState before any value is set to false. A button
        /// that was already non-interactable therefore stays so after restore.
        /// </summary>
        private void SaveStateAndDisable<T>(Action<T, bool> setState, Func<T, bool> getState)
        {
            var components = new List<T>(_highlightGameObject.GetComponentsInChildren<T>());
            components.ForEach(component =>
            {
                var state = getState(component);
                _restoreState += () => { setState(component, state); };
            });
            components.ForEach(component => { setState(component, false); });
        }

        private void RestoreGameObject()
        {
            if (_highlightGameObject == null)
            {
                return;
            }

            var rt = _highlightGameObject.GetComponent<RectTransform>();
            if ((rt != null))
            {
                rt.anchoredPosition = rt.anchoredPosition - new Vector2(_viewModel.OffsetX, 0);
            }
            if (_viewModel.DisableClicks && _restoreState != null)
            {
                _restoreState();
            }
            // The sibling index is applied after SetParent so the object lands at its old position
            // among its original siblings.
            _highlightGameObject.transform.SetParent(_parent, true);
            _highlightGameObject.transform.SetSiblingIndex(_highlightObjectIdx);
        }
    }
}
