/*
 * Keeps a button that opens the running limited quest event, rebuilt each time the list of events
 * in progress changes. Watch maps each emitted list through Update, which takes the first event of
 * type LimitedQuest from GetTargetEvent, replaces EventButton and returns this same instance.
 */
using UI.Scripts.UIEnum;
using UniRx;
using UI.Scripts.Interfaces.Parts;
using Program.Scripts.Components.Event;
using Program.Scripts.Domains.Event;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions.LimitedQuest;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    using Event = Program.Scripts.Domains.Event.Event;
    public class EventButtonViewModel : IEventButtonViewModel
    {
        public EventButtonViewModel()
        {
        }

        public  IButtonViewModel EventButton { get; protected set; }

        public IObservable<IEventButtonViewModel> Watch()
        {
            return EventComponent.Instance.WatchEventsInProgress().Select(Update);
        }

        protected virtual IEventButtonViewModel Update(IList<Event> events)
        {
            var targetEvent = GetTargetEvent(events);

            if (targetEvent == null)
            {
                // No limited quest is running, so the button gets a click stream that completes
                // without emitting anything.
                EventButton = new ButtonViewModel(Observable.Empty<Unit>(), false, false);
                return this;
            }

            // Observable.Return takes the transition fetched now, when Update runs. The Do steps
            // run again on each subscription: they bind the event ID, run the transition and close
            // all popups.
            EventButton = new ButtonViewModel(
               Observable
                    .Return(PageRouter.Instance.GetTransition<LimitedQuestMainTransition>())
                    .Do(transition =>
                    {
                        transition.Bind(targetEvent.EventID);
                    })
                    .Do(TransitionController.Instance.Transition)
                    .Do(_ => PopupController.Instance.CloseAllStartAsCoroutine())
                    .AsUnitObservable(),
                true,
                true);

            return this;
        }

        protected Event GetTargetEvent(IList<Event> events)
        {
            var eventsInProgress = events.Where(@event => @event.EventType == EventType.LimitedQuest);
            if (eventsInProgress.Count() == 0)
            {
                return null;
            }
            return eventsInProgress.First();
        }
    }
}
