// Stand-in for UniRx (UniRx.Triggers): the triggers that turn EventSystems pointer, drag and
// scroll events into streams; ObservableEventTrigger takes several on one component.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UniRx.Triggers
{
    /// <summary>
    /// ObservableEventTrigger in this stub handles only click, drag and scroll, while the UniRx
    /// class also turns pointer down, up, enter and exit, begin and end drag, drop, select, submit
    /// and the other EventSystems events into streams.
    /// </summary>
    [DisallowMultipleComponent]
    public class ObservableEventTrigger : MonoBehaviour, IPointerClickHandler, IDragHandler, IScrollHandler
    {
        private Subject<PointerEventData> _onPointerClick;
        private Subject<PointerEventData> _onDrag;
        private Subject<PointerEventData> _onScroll;

        public IObservable<PointerEventData> OnPointerClickAsObservable()
        {
            return _onPointerClick ?? (_onPointerClick = new Subject<PointerEventData>());
        }

        public IObservable<PointerEventData> OnDragAsObservable()
        {
            return _onDrag ?? (_onDrag = new Subject<PointerEventData>());
        }

        public IObservable<PointerEventData> OnScrollAsObservable()
        {
            return _onScroll ?? (_onScroll = new Subject<PointerEventData>());
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            Raise(_onPointerClick, eventData);
        }

        void IDragHandler.OnDrag(PointerEventData eventData)
        {
            Raise(_onDrag, eventData);
        }

        void IScrollHandler.OnScroll(PointerEventData eventData)
        {
            Raise(_onScroll, eventData);
        }

        private void OnDestroy()
        {
            Complete(_onPointerClick);
            Complete(_onDrag);
            Complete(_onScroll);
        }

        internal static void Raise(Subject<PointerEventData> subject, PointerEventData eventData)
        {
            if (subject != null)
            {
                subject.OnNext(eventData);
            }
        }

        internal static void Complete(Subject<PointerEventData> subject)
        {
            if (subject != null)
            {
                subject.OnCompleted();
            }
        }
    }

    /// <summary>
    /// The base of the one-event triggers: a stream of the event, completed on destroy.
    /// </summary>
    public abstract class ObservablePointerTriggerBase : MonoBehaviour
    {
        private Subject<PointerEventData> _subject;

        protected IObservable<PointerEventData> AsObservable()
        {
            return _subject ?? (_subject = new Subject<PointerEventData>());
        }

        protected void Raise(PointerEventData eventData)
        {
            ObservableEventTrigger.Raise(_subject, eventData);
        }

        /// <summary>
        /// Completing the stream on destroy matches UniRx, but this base offers no
        /// AwakeAsObservable, StartAsObservable or OnDestroyAsObservable, which UniRx's trigger
        /// base gives every trigger.
        /// </summary>
        private void OnDestroy()
        {
            ObservableEventTrigger.Complete(_subject);
        }
    }

    [DisallowMultipleComponent]
    public class ObservablePointerClickTrigger : ObservablePointerTriggerBase, IPointerClickHandler
    {
        public IObservable<PointerEventData> OnPointerClickAsObservable()
        {
            return AsObservable();
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            Raise(eventData);
        }
    }

    [DisallowMultipleComponent]
    public class ObservablePointerDownTrigger : ObservablePointerTriggerBase, IPointerDownHandler
    {
        public IObservable<PointerEventData> OnPointerDownAsObservable()
        {
            return AsObservable();
        }

        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            Raise(eventData);
        }
    }

    [DisallowMultipleComponent]
    public class ObservablePointerUpTrigger : ObservablePointerTriggerBase, IPointerUpHandler
    {
        public IObservable<PointerEventData> OnPointerUpAsObservable()
        {
            return AsObservable();
        }

        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            Raise(eventData);
        }
    }

    [DisallowMultipleComponent]
    public class ObservablePointerExitTrigger : ObservablePointerTriggerBase, IPointerExitHandler
    {
        public IObservable<PointerEventData> OnPointerExitAsObservable()
        {
            return AsObservable();
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            Raise(eventData);
        }
    }

    [DisallowMultipleComponent]
    public class ObservableDragTrigger : ObservablePointerTriggerBase, IDragHandler
    {
        public IObservable<PointerEventData> OnDragAsObservable()
        {
            return AsObservable();
        }

        void IDragHandler.OnDrag(PointerEventData eventData)
        {
            Raise(eventData);
        }
    }

    [DisallowMultipleComponent]
    public class ObservableEndDragTrigger : ObservablePointerTriggerBase, IEndDragHandler
    {
        public IObservable<PointerEventData> OnEndDragAsObservable()
        {
            return AsObservable();
        }

        void IEndDragHandler.OnEndDrag(PointerEventData eventData)
        {
            Raise(eventData);
        }
    }
}
