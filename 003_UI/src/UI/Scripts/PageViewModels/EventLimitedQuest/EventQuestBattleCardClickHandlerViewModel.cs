/*
 * Handles taps on event quest battle cards by supplying the event-specific steps of the base quest
 * click stream. Validation checks the event's period, party selection opens a popup bound to event
 * data, and the refresh step marks event quest data dirty. The event ID rides in an
 * EventClickStreamState built by the constructor, and each step casts the state back to read it.
 */
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.EventLimitedQuest;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageTransitions.LimitedQuest;
using UI.Scripts.PageViewModels.Quest;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class EventQuestBattleCardClickHandlerViewModel : QuestBattleCardClickHandlerViewModel
    {
        private int PLAY_PERIOD_ENDED_WARNING_POPUP_ID = 2006;

        public EventQuestBattleCardClickHandlerViewModel(
            Program.Scripts.Domains.World.Chapter.IChapter chapter,
            Program.Scripts.Domains.Quest.Quest quest,
            ID eventID)
        {
            ClickStream = CreateQuestCardClickStream(
                new EventClickStreamState
                {
                    Chapter = chapter, 
                    Quest = quest,
                    EventID = eventID
                });
        }

        /// <summary>
        /// Takes a single snapshot of the event info. If the event is in its play period the state
        /// passes on. Otherwise WarnOnEventPlayPeriodOver emits nothing, so the click flow stops
        /// after the warning.
        /// </summary>
        protected override IObservable<ClickStreamState> Validate(ClickStreamState state)
        {
            var eventClickStreamState = (EventClickStreamState)state;
            return EventLimitedQuestComponent.Instance
                .WatchEventLimitedQuestInfo(eventClickStreamState.EventID)
                .Take(1)
                .SelectMany(WarnOnEventPlayPeriodOver)
                .Select(_ => state);
        }
        
        protected override IObservable<ClickStreamState> OpenPartySelectionPopup(ClickStreamState state)
        {
            var eventClickStreamState = (EventClickStreamState)state;
            var transition = PopupController.Instance.GetTransition<SelectPartyTransition>();
            // Both the completion caption and the party-select caption use the quest name.
            transition.Bind(new LimitedQuestEventQuestBattleTransitObject
            {
                Chapter = state.Chapter,
                Quest = state.Quest,
                QuestCaptionOnComplete = state.Quest.Name,
                CaptionOnPartySelect = state.Quest.Name,
                EventID = eventClickStreamState.EventID
            });
            // Emits the state once the popup-opening coroutine has finished.
            return Observable
                .FromCoroutine(() => PopupController.Instance.OpenPopup(transition))
                .Select(_ => state);
        }

        protected override IObservable<ClickStreamState> RefreshModel(ClickStreamState state)
        {
            // Marks event data dirty and passes the state on at once, without waiting for any
            // reload.
            EventLimitedQuestComponent.Instance.FlagAsDirty();
            return Observable.Return(state);
        }

        /// <summary>
        /// Outside the play period, popup 2006 is shown and its first result routes to the event's
        /// main limited quest page, bound to the event ID. The trailing Empty means nothing reaches
        /// the caller, so a battle never starts from an event that has left its play period.
        /// </summary>
        private IObservable<Unit> WarnOnEventPlayPeriodOver(EventLimitedQuestInfo eventInfo)
        {
            if (eventInfo.EventPeriod == EventPeriod.PlayPeriod)
            {
                return Observable.ReturnUnit();
            }

            return Observable.ReturnUnit()
                .OpenAndCloseCommonPopup(PLAY_PERIOD_ENDED_WARNING_POPUP_ID)
                .First()
                .Select(_ =>
                {
                    var transition = PageRouter.Instance.GetTransition<LimitedQuestMainTransition>();
                    transition.Bind(eventInfo.EventID);
                    return transition;
                })
                .Do(TransitionController.Instance.Transition)
                .SelectMany(_ => Observable.Empty<Unit>());
        }
        
        protected class EventClickStreamState : ClickStreamState
        {
            public ID EventID;
        }
    }
}
