/*
 * Handles taps on event story cards by supplying the event-specific steps of the base story-card
 * click stream. These steps are a confirmation popup that shows the chapter's card and playback of
 * the event scenario. The constructor packs the chapter, scenario and resource ID into an
 * EventClickStreamState, which travels through the stream so PlayStory can read the resource ID
 * back.
 */
using Adventure.Scripts;
using UI.Scripts.PageViewModels.Quest;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.Event
{
    public class EventStoryCardClickHandlerViewModel : StoryCardClickHandlerViewModel
    {
        protected const int PROCEED_STORY_POPUP_ID = 2002;

        public EventStoryCardClickHandlerViewModel(
            Program.Scripts.Domains.World.Chapter.IChapter chapter,
            Program.Scripts.Domains.Episode.Scenario.Scenario scenario,
            string resourceID)
        {
            IsVisible = true;
            IsEnabled = true;
            ClickStream = CreateStoryCardClickStream(
                new EventClickStreamState
                {
                    Chapter = chapter,
                    Scenario = scenario,
                    ResourceID = resourceID
                });
        }

        /// <summary>
        /// The popup is configured before it opens: the body text is the chapter title, and its
        /// extra prefab is bound to a story image card for the chapter. Only Button2 lets the state
        /// through. Any other choice is filtered out, so nothing further runs and the story is not
        /// played.
        /// </summary>
        protected override IObservable<ClickStreamState> ShowConfirmationPopup(ClickStreamState state)
        {
            var transition = PopupController.Instance.GetCommonPopupTransition(PROCEED_STORY_POPUP_ID);
            transition.SetBodyText(state.Chapter.Title);
            transition.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<Parts.LimitedQuestStoryImageCardView>()
                    .Bind(
                        new PartsViewModels.StoryImageCardViewModel(
                            state.Chapter.Title,
                            state.Chapter.CardResourceId,
                            true));
            };

            return Observable.ReturnUnit()
                .OpenAndCloseCommonPopup(PROCEED_STORY_POPUP_ID)
                .Where(buttonType => buttonType == Parts.CommonPopup.SelectType.Button2)
                .Select(_ => state);
        }

        protected override IObservable<ClickStreamState> PlayStory(ClickStreamState state)
        {
            // The cast relies on the state being the EventClickStreamState built in the
            // constructor. A plain ClickStreamState would throw here.
            var eventClickStreamState = (EventClickStreamState)state;
            // The state is passed on only after EndEpisodeObservable emits, so later steps wait
            // until the episode has ended rather than just started.
            return AdvController.Instance.StartPlayEventScenario(
                    eventClickStreamState.ResourceID,
                    state.Scenario.Number,
                    true)
                .SelectMany(_ => AdvController.Instance.EndEpisodeObservable)
                .Select(_ => state);
        }
        
        protected class EventClickStreamState : ClickStreamState
        {
            public string ResourceID;
        }
    }
}
