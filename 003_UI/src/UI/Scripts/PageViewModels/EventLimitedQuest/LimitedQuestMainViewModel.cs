/*
 * Root model of the limited quest main page. It watches the event's info through the component,
 * and Watch maps each emitted info to a new period-specific subclass, which it picks from a static
 * factory keyed by EventPeriod. Those subclasses call UpdateBase to fill the shared properties:
 * background art, story cards, items, the how-to-play button and the mission and shop buttons.
 * Each subclass's base constructor also sets up its own watch stream for the same event ID. The
 * mission and shop buttons open one shared popup in different modes and fetch the event info again
 * once it closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.Episode.Scenario;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.EventLimitedQuest;
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Event;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class LimitedQuestMainViewModel : ILimitedQuestMainViewModel
    {
        private readonly IObservable<EventLimitedQuestInfo> _modelStream;

        /// <summary>
        /// An Inactive period throws an exception on purpose. A period that is missing from the
        /// dictionary throws KeyNotFoundException in Update instead.
        /// </summary>
        private static readonly Dictionary<EventPeriod, Func<EventLimitedQuestInfo, ILimitedQuestMainViewModel>> _viewModelFactory = new Dictionary<EventPeriod, Func<EventLimitedQuestInfo, ILimitedQuestMainViewModel>>
        {
            { EventPeriod.PlayPeriod, info => new LimitedQuestMainPlayPeriodViewModel(info) },
            { EventPeriod.LootPeriod, info => new LimitedQuestMainLootPeriodViewModel(info) },
            { EventPeriod.Inactive, info => { throw new Exception("Event is not in session"); } },
        };

        public LimitedQuestMainViewModel(Program.Scripts.Domains.Event.ID eventID)
        {
            _modelStream = EventLimitedQuestComponent.Instance.WatchEventLimitedQuestInfo(eventID);
        }

        public IButtonViewModel EventQuestButton { get; protected set; }
        public IButtonWithExclamationViewModel LimitedQuestButton { get; protected set; }
        public IImageViewModel LootPeriodDate { get; protected set; }
        public IImageViewModel PlayPeriodDate { get; protected set; }
        public IPageEnterViewModel OnPageEnter { get; protected set; }
        public string BgmResourceID { get; private set; }
        public List<ILockableStoryCardViewModel> Stories { get; private set; }
        public IItemViewModel KeyItem { get; private set; }
        public IItemViewModel CurrencyItem { get; private set; }
        public IButtonViewModel HowToPlayButton { get; private set; }
        public IButtonWithExclamationViewModel MissionButton { get; private set; }
        public IButtonWithExclamationViewModel ShopButton { get; private set; }
        public IImageViewModel Background { get; private set; }
        public IImageViewModel Title { get; private set; }
        public IImageViewModel Character { get; private set; }

        /// <summary>
        /// Nothing is built until a caller subscribes. After that, every info emission produces a
        /// new view model instead of changing this one.
        /// </summary>
        public IObservable<ILimitedQuestMainViewModel> Watch() => _modelStream.Select(Update);


        private ILimitedQuestMainViewModel Update(EventLimitedQuestInfo eventInfo)
        {
            // The caller receives the model that the factory built; this instance only supplies
            // the stream.
            return _viewModelFactory[eventInfo.EventPeriod].Invoke(eventInfo);
        }

        protected void UpdateBase(EventLimitedQuestInfo eventInfo)
        {
            BgmResourceID = eventInfo.BgmID;

            // All three images use the event's single ResourceID.
            Background = new ImageViewModel(eventInfo.ResourceID, true);
            Title = new ImageViewModel(eventInfo.ResourceID, true);
            Character = new ImageViewModel(eventInfo.ResourceID, true);

            // Unlocked cards come first, then locked, each kept in its given order. With unlocked
            // A,B and locked C this gives A,B,C.
            Stories = eventInfo.UnlockedStories
                          .Select(story => MakeCard(story, eventInfo, true))
                          .Concat(eventInfo.LockedStories.Select(story => MakeCard(story, eventInfo, false)))
                          .ToList<ILockableStoryCardViewModel>();

            KeyItem = new ItemViewModel(eventInfo.EventQuestKey, true);
            CurrencyItem = new ItemViewModel(eventInfo.EventCurrency, true);
            // Opens the LimitedQuest tutorial subpage, with the page count and resource taken from
            // the info.
            HowToPlayButton = new ButtonViewModel(SubTutorialTransition.ShowSubPage(UIEnum.SubTutorialPage.LimitedQuest,
                                                                                    eventInfo.HowToPlayPageCount,
                                                                                    eventInfo.HowToPlayResourceID),
                                                  true,
                                                  true);

            // Opens the shared shop/mission popup in mission mode. The exclamation mark shows when
            // MissionRewardCount is above 0, and the info is fetched again after the popup closes.
            MissionButton = new ButtonWithExclamationViewModel(
                Observable.Return(PopupController.Instance.GetTransition<LimitedQuestShopMissionTransition>())
                               .Do(transition => transition.SetSelectMission())
                               .Do(transition => transition.Bind(eventInfo.EventID))
                               .Do(TransitionController.Instance.Transition).SelectMany(transition => RefreshDirtyEventInfo(transition, eventInfo)),
                eventInfo.MissionRewardCount > 0,
                true,
                true);

            // Same flow as the mission button but in shop mode, with the exclamation mark driven
            // by ShopRewardCount.
            ShopButton = new ButtonWithExclamationViewModel(
                Observable.Return(PopupController.Instance.GetTransition<LimitedQuestShopMissionTransition>())
                               .Do(transition => transition.SetSelectShop())
                               .Do(transition => transition.Bind(eventInfo.EventID))
                               .Do(TransitionController.Instance.Transition).SelectMany(transition => RefreshDirtyEventInfo(transition, eventInfo)),
                eventInfo.ShopRewardCount > 0,
                true,
                true);
        }

        /// <summary>
        /// Waits for the popup's Close event and then subscribes to the event's info again. The
        /// result is reduced to a single Unit, which becomes the end of the button's stream.
        /// </summary>
        private IObservable<Unit> RefreshDirtyEventInfo(PopupTransition transition, EventLimitedQuestInfo eventInfo)
        {
            return transition.TransitionEvent
                             .Where(@event => @event == PopupTransition.Event.Close)
                             .SelectMany(_ => EventLimitedQuestComponent.Instance.WatchEventLimitedQuestInfo(eventInfo.EventID))
                             .AsSingleUnitObservable();
        }

        /// <summary>
        /// Every card takes its thumbnail from the event quest chapter rather than from the story,
        /// so all cards share one image.
        /// </summary>
        private ILockableStoryCardViewModel MakeCard(
            Scenario story,
            EventLimitedQuestInfo eventInfo,
            bool unlocked)
        {
            var storyName = story.Title;
            var thumbnailId = eventInfo.EventQuestChapter.CardResourceId;
            var isUnlocked = unlocked;
            IButtonViewModel clickHandler;
            if (unlocked)
            {
                // Only unlocked cards get a handler that plays the story. Locked cards get a
                // button whose stream never emits.
                clickHandler = new EventStoryCardClickHandlerViewModel(eventInfo.EventQuestChapter, story, eventInfo.ResourceID);
            }
            else
            {
                clickHandler = new ButtonViewModel(Observable.Empty<Unit>(), false, true);
            }

            return new LockableStoryCardViewModel(storyName, thumbnailId, isUnlocked, clickHandler);
        }
    }
}
