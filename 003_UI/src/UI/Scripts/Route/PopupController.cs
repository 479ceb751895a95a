using System.Collections;
using System.Collections.Generic;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Route
{
    /// <summary>
    /// Keeps the stack of popups shown over the current page. A popup opens on top of the stack
    /// and closes from the top; a filter behind the top popup blocks the page and may close the
    /// popup when tapped.
    /// </summary>
    public class PopupController : MonoBehaviour
    {
        protected static PopupController _instance;

        public static PopupController Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<PopupController>();
                }
                return _instance;
            }
        }

        [SerializeField]
        private Image _filter;

        [SerializeField]
        private Color _defaultFilterColor = new Color(0f, 0f, 0f, 0.6f);

        private readonly List<ShowingPopup> _showingPopups = new List<ShowingPopup>();
        private readonly HashSet<PopupTransition> _closing = new HashSet<PopupTransition>();
        private readonly HashSet<PopupTransition> _opening = new HashSet<PopupTransition>();
        private readonly Dictionary<int, CommonPopupTransition> _commonPopupTransitions = new Dictionary<int, CommonPopupTransition>();
        private readonly Subject<bool> _onOpen = new Subject<bool>();
        private readonly Subject<Unit> _onClickBackFilter = new Subject<Unit>();

        // Raised by StopTransition; an open that started under an older value gives up.
        private int _openGeneration;
        private Coroutine _closeAllCoroutine;

        /// <summary>
        /// True when a popup opens, false once the last one has closed.
        /// </summary>
        public IObservable<bool> OnOpenAsObservable
        {
            get { return _onOpen; }
        }

        public IObservable<Unit> OnClickBackFilter
        {
            get { return _onClickBackFilter; }
        }

        public PopupTransition CurrentPopupTransition
        {
            get { return GetTopTransition(); }
        }

        private void Awake()
        {
            _instance = this;
            Initialize();
        }

        /// <summary>
        /// Registers the common popups that the scene holds under this controller, by their ID.
        /// </summary>
        protected void Initialize()
        {
            _commonPopupTransitions.Clear();
            foreach (var transition in GetComponentsInChildren<CommonPopupTransition>(true))
            {
                _commonPopupTransitions[transition.ID] = transition;
            }
            UpdateFilter();
        }

        /// <summary>
        /// Each popup starts with the default filter; a view changes it after opening.
        /// </summary>
        protected virtual void OpenPreprocessing(PopupTransition transition)
        {
            ChangeFilterColor(_defaultFilterColor);
            SetFilterClickClose(true);
        }

        /// <summary>
        /// The scene holds one transition per popup; one missing from it is added on first use
        /// so the popup can still be opened.
        /// </summary>
        public T GetTransition<T>() where T : PopupTransition
        {
            var transition = GetComponentInChildren<T>(true);
            if (transition != null)
            {
                return transition;
            }

            var holder = new GameObject(typeof(T).Name);
            holder.transform.SetParent(transform, false);
            return holder.AddComponent<T>();
        }

        public CommonPopupTransition GetCommonPopupTransition(int popupID)
        {
            CommonPopupTransition transition;
            if (_commonPopupTransitions.TryGetValue(popupID, out transition))
            {
                return transition;
            }

            Debug.LogWarningFormat("[Popup] common popup {0} is not in the scene; a plain one is used", popupID);
            var holder = new GameObject("CommonPopupTransition" + popupID);
            holder.transform.SetParent(transform, false);
            transition = holder.AddComponent<CommonPopupTransition>();
            transition.ID = popupID;
            _commonPopupTransitions[popupID] = transition;
            return transition;
        }

        public bool IsExistOpen()
        {
            return _showingPopups.Count > 0;
        }

        public PopupTransition GetTopTransition()
        {
            return _showingPopups.Count == 0 ? null : _showingPopups[_showingPopups.Count - 1].PopupTransition;
        }

        /// <summary>
        /// The popup shown right under the given one, or null when it is the lowest or not shown.
        /// </summary>
        public PopupTransition GetParentTransitionOf(PopupTransition transition)
        {
            var index = IndexOf(transition);
            return index > 0 ? _showingPopups[index - 1].PopupTransition : null;
        }

        public IEnumerator OpenPopup<T>() where T : PopupTransition
        {
            return OpenPopup(GetTransition<T>());
        }

        public IEnumerator OpenPopup<T>(CancellationToken cancel) where T : PopupTransition
        {
            return OpenPopup(GetTransition<T>(), cancel);
        }

        public IEnumerator OpenPopup(PopupTransition transition)
        {
            return OpenPopup(transition, CancellationToken.None);
        }

        /// <summary>
        /// A cancel requested while the popup loads leaves it unopened. A popup already shown, or
        /// still opening, is not opened over itself: that open ends once it is shown.
        /// </summary>
        public IEnumerator OpenPopup(PopupTransition transition, CancellationToken cancel)
        {
            if (IndexOf(transition) >= 0 || !_opening.Add(transition))
            {
                while (_opening.Contains(transition))
                {
                    yield return null;
                }
                yield break;
            }
            var generation = _openGeneration;
            OpenPreprocessing(transition);
            yield return transition.LoadAsync();
            _opening.Remove(transition);
            if (generation != _openGeneration || cancel.IsCancellationRequested)
            {
                yield break;
            }

            transition.InstantiatePage(transform);
            // Later siblings draw over earlier ones, so the new popup is shown on top.
            transition.PageInstance.transform.SetAsLastSibling();
            _showingPopups.Add(new ShowingPopup(transition, null, true));
            transition.BindLoadedModels();
            UpdateFilter();
            Debug.LogFormat("[Popup] open {0} (depth {1})", transition.GetType().Name, _showingPopups.Count);
            _onOpen.OnNext(true);

            var popup = transition.GetPopupInstance<Parts.Popup>();
            if (popup != null)
            {
                yield return popup.Open();
            }
            transition.NotifyTransitionEvent(PopupTransition.Event.Open);
        }

        /// <summary>
        /// Opens the common popup of this ID; the last value it yields is the stream of the
        /// button the player selects.
        /// </summary>
        public IEnumerator OpenCommonPopup(int popupID)
        {
            return OpenCommonPopup(popupID, CancellationToken.None);
        }

        public IEnumerator OpenCommonPopup(int popupID, CancellationToken cancel)
        {
            var transition = GetCommonPopupTransition(popupID);
            var opening = OpenPopup(transition, cancel);
            // Stepped here rather than yielded, so that this coroutine yields only frames and the
            // selection stream.
            while (MoveNextNested(opening))
            {
                yield return null;
            }
            if (cancel.IsCancellationRequested)
            {
                yield break;
            }

            var commonPopup = transition.GetPopupInstance<CommonPopup>();
            yield return commonPopup.OnSelectButtonObservable().First();
        }

        public IEnumerator OpenCommonSubPage(string transitionName)
        {
            foreach (var transition in GetComponentsInChildren<CommonSubPageTransition>(true))
            {
                if (transition.name == transitionName)
                {
                    return OpenPopup(transition);
                }
            }
            throw new KeyNotFoundException("No sub page named " + transitionName);
        }

        /// <summary>
        /// Opens the common popup of this ID and emits the button the player selects. The popup
        /// stays open; the subscriber closes it.
        /// </summary>
        public IObservable<SelectType> ObservableCommonPopupSelectButton(int popupID)
        {
            return Observable.FromCoroutineValue<IObservable<SelectType>>(() => OpenCommonPopup(popupID))
                .SelectMany(selected => selected);
        }

        public IEnumerator Close()
        {
            var top = GetTopTransition();
            if (top == null)
            {
                yield break;
            }
            yield return ClosePopup(top, true);
        }

        public void CloseStartAsCoroutine()
        {
            StartCoroutine(Close());
        }

        public IEnumerator CloseAll()
        {
            // A popup already closing (one whose close asks for all to close) is left to that close.
            var open = _showingPopups.FindLast(showing => !_closing.Contains(showing.PopupTransition));
            while (open != null)
            {
                yield return ClosePopup(open.PopupTransition, true);
                open = _showingPopups.FindLast(showing => !_closing.Contains(showing.PopupTransition));
            }
        }

        public void CloseAllStartAsCoroutine()
        {
            _closeAllCoroutine = StartCoroutine(CloseAll());
        }

        public void StopCloseAllCoroutine()
        {
            if (_closeAllCoroutine == null)
            {
                return;
            }
            StopCoroutine(_closeAllCoroutine);
            _closeAllCoroutine = null;
        }

        public void CloseImmediately()
        {
            var top = GetTopTransition();
            if (top != null)
            {
                CloseWithoutAnimation(top);
            }
        }

        public void CloseAllImmediately()
        {
            while (IsExistOpen())
            {
                CloseWithoutAnimation(GetTopTransition());
            }
        }

        /// <summary>
        /// Closes every popup stacked over the given one, which stays shown; with includeSelected,
        /// the given one too.
        /// </summary>
        public void CloseSelectStartAsCoroutine(PopupTransition transition, bool includeSelected = false)
        {
            StartCoroutine(CloseSelect(transition, includeSelected));
        }

        /// <summary>
        /// Closes, without animation, every popup above the given one, which stays shown.
        /// </summary>
        public void CloseImmediateUntilSelectedPage(PopupTransition transition)
        {
            while (IsExistOpen() && GetTopTransition() != transition)
            {
                CloseWithoutAnimation(GetTopTransition());
            }
        }

        /// <summary>
        /// Closes, without animation, the popups above the given one, and that one too when
        /// includeSelected. When the given one is not shown, every popup is closed.
        /// </summary>
        public IEnumerator CloseToSelectedPageQuickly(PopupTransition transition, bool includeSelected = false)
        {
            CloseImmediateUntilSelectedPage(transition);
            if (includeSelected && IsExistOpen())
            {
                CloseWithoutAnimation(transition);
            }
            yield return null;
        }

        public void ChangeFilterColor(Color color)
        {
            if (IsExistOpen())
            {
                _showingPopups[_showingPopups.Count - 1].FilterColor = color;
            }
            UpdateFilter();
        }

        public void SetFilterClickClose(bool isFilterClickClose)
        {
            if (IsExistOpen())
            {
                _showingPopups[_showingPopups.Count - 1].IsFilterClickClose = isFilterClickClose;
            }
        }

        /// <summary>
        /// Wired to the filter's button: reports the tap and closes the top popup if it allows.
        /// </summary>
        public void OnFilterClicked()
        {
            if (!IsExistOpen())
            {
                return;
            }
            _onClickBackFilter.OnNext(Unit.Default);
            if (_showingPopups[_showingPopups.Count - 1].IsFilterClickClose)
            {
                CloseStartAsCoroutine();
            }
        }

        /// <summary>
        /// Abandons the popups that are still loading.
        /// </summary>
        public void StopTransition()
        {
            _openGeneration++;
        }

        private IEnumerator CloseSelect(PopupTransition transition, bool includeSelected)
        {
            if (IndexOf(transition) < 0)
            {
                yield break;
            }
            while (GetTopTransition() != transition)
            {
                yield return ClosePopup(GetTopTransition(), true);
            }
            if (includeSelected)
            {
                yield return ClosePopup(transition, true);
            }
        }

        private IEnumerator ClosePopup(PopupTransition transition, bool animate)
        {
            // A popup's close runs once, even when the popup asks for its own close again.
            if (!_closing.Add(transition))
            {
                yield break;
            }
            var popup = transition.GetPopupInstance<Parts.Popup>();
            if (animate && popup != null)
            {
                yield return popup.Close();
            }
            _closing.Remove(transition);
            CloseWithoutAnimation(transition);
        }

        private void CloseWithoutAnimation(PopupTransition transition)
        {
            var index = IndexOf(transition);
            if (index < 0)
            {
                return;
            }
            _showingPopups.RemoveAt(index);
            transition.DestroyPageInstance();
            UpdateFilter();
            Debug.LogFormat("[Popup] close {0} (depth {1})", transition.GetType().Name, _showingPopups.Count);
            transition.NotifyTransitionEvent(PopupTransition.Event.Close);
            if (!IsExistOpen())
            {
                _onOpen.OnNext(false);
            }
        }

        private int IndexOf(PopupTransition transition)
        {
            return _showingPopups.FindIndex(showing => showing.PopupTransition == transition);
        }

        /// <summary>
        /// The filter sits right under the top popup, in that popup's color, and hides with none.
        /// </summary>
        private void UpdateFilter()
        {
            if (_filter == null)
            {
                return;
            }
            if (!IsExistOpen())
            {
                _filter.gameObject.SetActive(false);
                return;
            }

            var top = _showingPopups[_showingPopups.Count - 1];
            _filter.gameObject.SetActive(true);
            _filter.color = top.FilterColor ?? _defaultFilterColor;
            _filter.transform.SetSiblingIndex(top.PopupTransition.PageInstance.transform.GetSiblingIndex());
        }

        /// <summary>
        /// Steps a coroutine and the coroutines it yields, depth first, the way the engine runs
        /// them; false once the outermost one has finished.
        /// </summary>
        private static bool MoveNextNested(IEnumerator routine)
        {
            var nested = routine.Current as IEnumerator;
            if (nested != null && MoveNextNested(nested))
            {
                return true;
            }
            return routine.MoveNext();
        }
    }
}
