/*
 * Turns the component's stream of info for one event into this page view model, rebuilding its
 * background, BGM, currency and key items, chapter title, quest cards and page-enter behaviour on
 * every emission. Card clicks go to a story or a battle handler depending on the quest type.
 * Outside the play period, each update opens a warning popup and then moves to the limited-quest
 * main page. Inside it, a pending quest-unlocked notice shows a popup on page enter, marks the
 * notice as viewed, and on the second button opens the main page followed by the limited-quest
 * popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.EventLimitedQuest;
using Program.Scripts.Domains.Quest;
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.LimitedQuest;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    using Quest = Program.Scripts.Domains.Quest.Quest;
    public class LimitedQuestQuestPageViewModel : ILimitedQuestQuestPageViewModel
    {
        /// <summary>
        /// Obtained once in the constructor; Watch only adds a projection to it.
        /// </summary>
        private readonly IObservable<EventLimitedQuestInfo> _modelStream;

        private const int QUEST_UNLOCKED_POPUP_ID = 2001;
        int PLAY_PERIOD_ENDED_WARNING_POPUP_ID = 2006;

        public LimitedQuestQuestPageViewModel(Program.Scripts.Domains.Event.ID eventID)
        {
            _modelStream = EventLimitedQuestComponent.Instance.WatchEventLimitedQuestInfo(eventID);
        }

        public IImageViewModel Background { get; private set; }
        public List<ICardViewModel> Cards { get; private set; }
        public IItemViewModel CurrencyItem { get; private set; }
        public IItemViewModel KeyItem { get; private set; }
        public IChapterTitleViewModel ChapterTitle { get; private set; }
        public IPageEnterViewModel OnPageEnter { get; private set; }
        public string BgmResourceID { get; private set; }

        /// <summary>
        /// Lazy: nothing is built until this is subscribed, and each emission mutates and returns
        /// this same instance rather than a new one.
        /// </summary>
        public IObservable<ILimitedQuestQuestPageViewModel> Watch() => _modelStream.Select(Update);

        private ILimitedQuestQuestPageViewModel Update(EventLimitedQuestInfo eventInfo)
        {
            // Runs before the properties are reassigned and subscribes on its own, so the warning
            // popup is a side effect of every emission that falls outside the play period.
            WarnOnEventPlayPeriodOver(eventInfo);
            Background = new ImageViewModel(eventInfo.ResourceID, true);
            BgmResourceID = eventInfo.BgmID;
            CurrencyItem = new ItemViewModel(eventInfo.EventCurrency, true);
            KeyItem = new ItemViewModel(eventInfo.EventQuestKey, true);
            ChapterTitle = new ChapterTitleViewModel(eventInfo.EventQuestChapter);
            // One card per quest in the normal collection, in list order; ToList creates every
            // click handler now instead of on enumeration.
            Cards = eventInfo.EventQuestChapter.NormalCollection.QuestList.Select(quest => CardFactory.Make(quest, eventInfo.ResourceID, CreateCardClickHandler(eventInfo, quest))).ToList();
            // Observable.Return emits the unlocked flag once when subscribed; the popup only opens
            // if the flag is true and the event is in its play period. The viewed notice is sent
            // whichever button closes the popup, but only Button2 goes on to the transition.
            OnPageEnter = new PageEnterViewModel(Observable.Return(eventInfo.Notifications.QuestUnlocked)
                                                                           .Where(unlocked => unlocked)
                                                                           .Where(_ => eventInfo.EventPeriod == EventPeriod.PlayPeriod)
                                                                           .OpenAndCloseCommonPopup(QUEST_UNLOCKED_POPUP_ID)
                                                                           .Do(_ => EventLimitedQuestComponent.Instance.NotifyQuestUnlockedPopupViewed())
                                                                           .Where(button => button == SelectType.Button2)
                                                                           .Do(_ => TransitionToLimitedQuestSubpage(eventInfo))
                                                                           .AsUnitObservable()
                                                );

            return this;
        }

        /// <summary>
        /// Episode quests get a story handler keyed by resource ID; all other quest types get a
        /// battle handler keyed by event ID.
        /// </summary>
        private IButtonViewModel CreateCardClickHandler(EventLimitedQuestInfo eventInfo, Quest quest)
        {
            if (quest.QuestType == QuestType.Episode)
            {
                return new EventQuestStoryCardClickHandlerViewModel(eventInfo.EventQuestChapter, quest, eventInfo.ResourceID);
            }
            else
            {
                return new EventQuestBattleCardClickHandlerViewModel(eventInfo.EventQuestChapter, quest, eventInfo.EventID);
            }
        }

        private void TransitionToLimitedQuestSubpage(EventLimitedQuestInfo eventInfo)
        {
            var pageTransition = PageRouter.Instance.GetTransition<LimitedQuestMainTransition>();
            pageTransition.Bind(eventInfo.EventID);

            // The popup transition is fetched and bound only after the page transition coroutine
            // completes, and First stops the chain after that one step; errors are logged instead
            // of thrown.
            Observable.FromCoroutine(() => PageRouter.Instance.Transition(pageTransition, false))
                      .First()
                      .Select(_ => PopupController.Instance.GetTransition<LimitedQuestLimitedQuestTransition>())
                      .Do(transition => transition.Bind(eventInfo.EventID))
                      .SelectMany(t => Observable.FromCoroutine(() => PopupController.Instance.OpenPopup(t)))
                      .Subscribe(_ => { }, Debug.LogException);
        }

        /// <summary>
        /// Nothing happens during the play period. Otherwise the popup's first result, from any
        /// button, triggers a single transition to the main page, bound to this event.
        /// </summary>
        private void WarnOnEventPlayPeriodOver(EventLimitedQuestInfo eventInfo)
        {
            if (eventInfo.EventPeriod == EventPeriod.PlayPeriod)
                return;

            Observable.ReturnUnit()
                      .OpenAndCloseCommonPopup(PLAY_PERIOD_ENDED_WARNING_POPUP_ID)
                      .First()
                      .Select(_ => PageRouter.Instance.GetTransition<LimitedQuestMainTransition>())
                      .Do(transition => transition.Bind(eventInfo.EventID))
                      .Subscribe(SingletonMonoBehaviour<TransitionController>.Instance.Transition,
                                 Debug.LogException);
        }
    }
}
