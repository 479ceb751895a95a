using System.Collections;
using System.Collections.Generic;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Top;
using UI.Scripts.Scene;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Route
{
    /// <summary>
    /// Shows one page at a time and keeps the history of the pages shown. A transition loads the
    /// next page's data first, and only then replaces the current page with it.
    /// </summary>
    public class PageRouter : SingletonMonoBehaviour<PageRouter>
    {
        private readonly List<PageTransition> _history = new List<PageTransition>();
        private readonly Subject<Unit> _onTransitionCompleted = new Subject<Unit>();

        // Raised by StopTransition; a transition that started under an older value gives up.
        private int _transitionGeneration;

        public PageTransition CurrentPageTransition { get; private set; }

        /// <summary>
        /// The page being loaded, until it is shown or stopped.
        /// </summary>
        public PageTransition NextPageTransition { get; private set; }

        public IObservable<Unit> OnTransitionCompleted
        {
            get { return _onTransitionCompleted; }
        }

        /// <summary>
        /// The scene holds one transition per page; one missing from it is added on first use so
        /// the page can still be reached.
        /// </summary>
        public T GetTransition<T>() where T : PageTransition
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

        /// <summary>
        /// Moves to the page of T. With isStack false the page takes the place of the current one
        /// in the history instead of being added after it.
        /// </summary>
        public void DoTransition<T>(bool isStack = true) where T : PageTransition
        {
            StartCoroutine(Transition(GetTransition<T>(), isStack));
        }

        public IEnumerator Transition(PageTransition transition, bool isStack = true)
        {
            // A second request while a page loads (e.g. a double tap) is dropped unless forced.
            if (NextPageTransition != null && !transition.ForceTransition)
            {
                Debug.LogWarningFormat("[Page] {0} ignored while {1} loads", transition.GetType().Name, NextPageTransition.GetType().Name);
                yield break;
            }

            var generation = ++_transitionGeneration;
            NextPageTransition = transition;
            yield return transition.LoadAsync();
            if (generation != _transitionGeneration)
            {
                yield break;
            }

            var previous = CurrentPageTransition;
            ClearCurrentPage();
            transition.InstantiatePage(transform);
            CurrentPageTransition = transition;
            NextPageTransition = null;
            if (!isStack && _history.Count > 0)
            {
                _history.RemoveAt(_history.Count - 1);
            }
            _history.Add(transition);
            Debug.LogFormat("[Page] {0} -> {1} (history {2})",
                previous == null ? "none" : previous.GetType().Name, transition.GetType().Name, _history.Count);

            transition.BindLoadedModels();
            _onTransitionCompleted.OnNext(Unit.Default);
        }

        /// <summary>
        /// Abandons the transition that is loading; the current page stays.
        /// </summary>
        public void StopTransition()
        {
            _transitionGeneration++;
            NextPageTransition = null;
        }

        /// <summary>
        /// Removes the shown page, e.g. before another scene is loaded. Its transition stays the
        /// current one.
        /// </summary>
        public void ClearCurrentPage()
        {
            if (CurrentPageTransition != null)
            {
                CurrentPageTransition.DestroyPageInstance();
            }
        }

        public void TransitionToTitlePage()
        {
            StopTransition();
            _history.Clear();
            DoTransition<TitleAppTransition>(false);
        }

        /// <summary>
        /// Back to the title as at start: popups closed, history dropped, out-game scene loaded.
        /// </summary>
        public void RestartGame()
        {
            Debug.Log("[Page] restart game");
            if (PopupController.Instance != null)
            {
                PopupController.Instance.CloseAllImmediately();
            }
            SceneDirector.LoadOutGameScene().Subscribe(_ => TransitionToTitlePage());
        }
    }
}
