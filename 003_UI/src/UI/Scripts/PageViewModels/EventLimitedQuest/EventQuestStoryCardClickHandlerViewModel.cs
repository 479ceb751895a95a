/*
 * Builds the click stream for a story card in an event quest. The constructor packs the chapter,
 * the quest's scenario, the quest and a resource ID into an event-specific state object and hands
 * it to the base class's CreateStoryCardClickStream. The three overrides supply the confirmation,
 * refresh and playback steps that the base stream runs with that state. The confirmation step
 * shows a common popup carrying the chapter title and card image. Playback starts the event
 * scenario and passes the state on only once the episode has ended.
 */
using Adventure.Scripts;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.Episode.Scenario;
using Program.Scripts.Domains.EventLimitedQuest;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.PageViewModels.Quest;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class EventQuestStoryCardClickHandlerViewModel : QuestStoryCardClickHandlerViewModel
    {
        protected const int PROCEED_STORY_POPUP_ID = 2002;

        public EventQuestStoryCardClickHandlerViewModel(
            IChapter chapter,
            Program.Scripts.Domains.Quest.Quest quest,
            string resourceID)
        {
            IsVisible = true;
            IsEnabled = true;
            // The scenario is read once here, so a card built before the quest's scenario changes
            // keeps the old one.
            var scenario = quest.GetScenario();

            // The state must be the event subclass so that PlayStory can cast it back and read
            // ResourceID.
            ClickStream = CreateStoryCardClickStream(
                new EventQuestStoryCardClickStreamState
                {
                    Chapter = chapter, Scenario = scenario, Quest = quest, ResourceID = resourceID
                });
        }

        protected override IObservable<ClickStreamState> ShowConfirmationPopup(
            ClickStreamState state)
        {
            var commonPopupTransition =
                PopupController.Instance.GetCommonPopupTransition(PROCEED_STORY_POPUP_ID);

            commonPopupTransition.SetBodyText(state.Chapter.Title);

            // The card view is bound through a callback on the popup config rather than directly,
            // because the popup prefab's instance is only available to that callback.
            commonPopupTransition.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<LimitedQuestStoryImageCardView>().Bind(
                    new StoryImageCardViewModel(
                        state.Chapter.Title,
                        state.Chapter.CardResourceId,
                        true));
            };

            // Only a press of Button2 lets the state through; any other button ends this step with
            // nothing emitted, so no later step receives the state.
            return Observable.ReturnUnit()
                .OpenAndCloseCommonPopup(PROCEED_STORY_POPUP_ID)
                .Where(buttonType => buttonType == SelectType.Button2)
                .Select(_ => state);
        }

        protected override IObservable<ClickStreamState> RefreshModel(ClickStreamState state)
        {
            // Refresh's own result is dropped; the same state is passed on once the refresh emits.
            return EventLimitedQuestComponent.Instance.Refresh().Select(_ => state);
        }
        
        protected override IObservable<ClickStreamState> PlayStory(ClickStreamState state)
        {
            // This cast holds only for the EventQuestStoryCardClickStreamState built in the
            // constructor; any other state type throws InvalidCastException.
            var eventState = (EventQuestStoryCardClickStreamState) state;

            // SelectMany waits for the scenario start to emit and then for EndEpisodeObservable,
            // so the state moves on only after the episode has ended.
            return AdvController.Instance.StartPlayEventScenario(
                    eventState.ResourceID,
                    state.Scenario.Number,
                    true
                )
                .SelectMany(_ => AdvController.Instance.EndEpisodeObservable)
                .Select(_ => state);
        }

        /// <summary>
        /// Extends the base state with the event resource ID, which the base state does not carry.
        /// </summary>
        protected class EventQuestStoryCardClickStreamState : QuestStoryCardClickStreamState
        {
            public string ResourceID;
        }
    }
}
