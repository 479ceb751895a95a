/*
 * Turns a stream of limited-quest event info into subpage view models. Watch passes each emitted
 * info through Update, which first warns if the event has left its play period. Update then
 * returns a new unlocked-state or locked-state object, depending on whether the limited quests are
 * unlocked. State subclasses such as the unlocked one call UpdateBase from their constructors to
 * fill the quest cards, currency item and key item. The card for each quest is chosen by its
 * status through a static factory table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.Interfaces.Parts;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.EventLimitedQuest;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class LimitedQuestSelectSubpageViewModel : ILimitedQuestSelectSubpageViewModel
    {
        public IButtonViewModel UnlockButton { get; protected set; }
        public ITimerViewModel TimerToLock { get; protected set; }
        public List<ILimitedQuestCardViewModel> LimitedQuests { get; private set; }
        public IItemViewModel CurrencyItem { get; private set; }
        public IItemViewModel KeyItem { get; private set; }

        /// <summary>
        /// Set once in the constructor. Watch only maps it, so each emission yields a newly built
        /// state object.
        /// </summary>
        private IObservable<EventLimitedQuestInfo> _modelStream;

        private int PLAY_PERIOD_ENDED_WARNING_POPUP_ID = 2006;
        
        public LimitedQuestSelectSubpageViewModel(ID eventID)
        {
            _modelStream =
                EventLimitedQuestComponent.Instance.WatchEventLimitedQuestInfo(eventID);
        }

        public IObservable<ILimitedQuestSelectSubpageViewModel> Watch()
        {
            return _modelStream.Select(Update);
        }

        private ILimitedQuestSelectSubpageViewModel Update(EventLimitedQuestInfo eventInfo)
        {
            // The warning runs before the state object is built, so it is shown again on every
            // emission received outside the play period.
            WarnOnEventPlayPeriodOver(eventInfo);

            if (eventInfo.AreLimitedQuestsUnlocked())
            {
                return new LimitedQuestSelectSubpageUnlockedStateViewModel(eventInfo);
            }

            return new LimitedQuestSelectSubpageLockedStateViewModel(eventInfo);
        }
        
        protected void UpdateBase(EventLimitedQuestInfo eventInfo)
        {
            // Every quest status needs an entry in _cardFactory, because the dictionary indexer
            // throws for a missing key.
            LimitedQuests = eventInfo.LimitedQuests.Select(q => _cardFactory[q.Status](q, eventInfo)).ToList();

            CurrencyItem = new ItemViewModel(eventInfo.EventCurrency);
            KeyItem = new ItemViewModel(eventInfo.EventQuestKey);
        }
        
        protected void WarnOnEventPlayPeriodOver(EventLimitedQuestInfo eventInfo)
        {
            if(eventInfo.EventPeriod == EventPeriod.PlayPeriod) return;

            // Open popups are cleared first so the warning stands alone. After the warning's first
            // close result, all popups are closed again, and any error is only logged.
            PopupController.Instance.CloseAllImmediately();
            Observable.ReturnUnit()
                .OpenAndCloseCommonPopup(PLAY_PERIOD_ENDED_WARNING_POPUP_ID)
                .First()
                .Subscribe(_ => PopupController.Instance.CloseAllImmediately(), Debug.LogException);
        }
        
        private static readonly Dictionary<LimitedQuestStatus, Func<LimitedQuest, EventLimitedQuestInfo, ILimitedQuestCardViewModel>> _cardFactory = 
            new Dictionary<LimitedQuestStatus, Func<LimitedQuest, EventLimitedQuestInfo, ILimitedQuestCardViewModel>>
        {
            {LimitedQuestStatus.Locked, (q, info) => new LimitedQuestLockedCardViewModel(q, info)},
            {LimitedQuestStatus.Unlockable, (q, info) => new LimitedQuestUnlockableCardViewModel(q, info)},
            {LimitedQuestStatus.Unlocked, (q, info) => new LimitedQuestUnlockedCardViewModel(q, info)},
            {LimitedQuestStatus.ChallengeLimitReached, (q, info) => new LimitedQuestChallengeLimitReachedCardViewModel(q, info)},
        };
    }
}
