/*
 * Replaces the party-selection step of the event battle card. It opens the select-party popup
 * bound to a transit object that carries the chapter, the quest, the event ID and the quest name
 * as both captions, and passes the same state on once the popup coroutine finishes.
 */
using ID = Program.Scripts.Domains.Event.ID;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageViewModels.Quest;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class LimitedQuestBattleCardClickHandlerViewModel : EventQuestBattleCardClickHandlerViewModel
    {
        public LimitedQuestBattleCardClickHandlerViewModel(IChapter chapter, Program.Scripts.Domains.Quest.Quest quest, ID eventID) : base(
            chapter,
            quest,
            eventID)
        {
        }

        protected override IObservable<QuestBattleCardClickHandlerViewModel.ClickStreamState>
            OpenPartySelectionPopup(QuestBattleCardClickHandlerViewModel.ClickStreamState state)
        {
            // Assumes the base class built an EventClickStreamState; any other state type makes
            // this cast throw.
            var eventState = (EventClickStreamState) state;

            var transition = PopupController.Instance.GetTransition<SelectPartyTransition>();
            // The quest name is used both for the party-select caption and for the caption shown
            // on completion.
            transition.Bind(new LimitedQuestLimitedQuestBattleTransitObject
            {
                Chapter = eventState.Chapter,
                Quest = eventState.Quest,
                QuestCaptionOnComplete = eventState.Quest.Name,
                CaptionOnPartySelect = eventState.Quest.Name,
                EventID = eventState.EventID
            });
            
            // FromCoroutine emits after OpenPopup's coroutine has finished, so the state moves on
            // only after that point.
            return Observable.FromCoroutine(() => PopupController.Instance.OpenPopup(transition))
                .Select(_ => state);
        }
    }
}
