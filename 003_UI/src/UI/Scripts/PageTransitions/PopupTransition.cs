using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions
{
    /// <summary>
    /// A page shown on top of the current page by the popup controller. It reports when it has
    /// opened and when it has closed.
    /// </summary>
    public abstract class PopupTransition : PageTransition
    {
        public enum Event
        {
            Open,
            Close,
        }

        private readonly Subject<Event> _transitionEvent = new Subject<Event>();

        public IObservable<Event> TransitionEvent
        {
            get { return _transitionEvent; }
        }

        public T GetPopupInstance<T>() where T : Component
        {
            return _pageInstance == null ? null : _pageInstance.GetComponent<T>();
        }

        /// <summary>
        /// Emits each time this popup has closed.
        /// </summary>
        public IObservable<UniRx.Unit> CloseAsObservable()
        {
            return _transitionEvent.Where(e => e == Event.Close).AsUnitObservable();
        }

        /// <summary>
        /// Called by the popup controller once the popup is shown or gone.
        /// </summary>
        public void NotifyTransitionEvent(Event transitionEvent)
        {
            _transitionEvent.OnNext(transitionEvent);
        }
    }
}
