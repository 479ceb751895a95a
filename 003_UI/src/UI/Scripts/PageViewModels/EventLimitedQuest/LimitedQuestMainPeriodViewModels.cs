/*
 * Period-specific page models for the limited quest main page, built by the factory in
 * LimitedQuestMainViewModel. Each constructor first calls UpdateBase for the shared properties and
 * then sets the period-dependent ones. In the loot period both quest buttons are inert, only the
 * loot-period date is shown and page entry emits at once. In the play period the event quest
 * button navigates to quests, and the limited quest button first checks whether every limited
 * quest is locked. Page entry shows a key-item gift popup when the gifted amount is positive, and
 * then reports the gift notice as viewed.
 */
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.EventLimitedQuest;
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.LimitedQuest;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.Item;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class LimitedQuestMainLootPeriodViewModel : LimitedQuestMainViewModel, ILimitedQuestMainViewModel
    {
        public LimitedQuestMainLootPeriodViewModel(EventLimitedQuestInfo eventInfo) : base(eventInfo.EventID)
        {
            // UpdateBase has to run before the period-specific fields are set, because it fills
            // the shared properties.
            UpdateBase(eventInfo);
            EventQuestButton = new ButtonViewModel(Observable.Empty<Unit>(), false, true);
            LimitedQuestButton = new ButtonWithExclamationViewModel(Observable.Empty<Unit>(), false, false, true);
            LootPeriodDate = new ImageViewModel(eventInfo.ResourceID, true);
            // An empty resource ID paired with false hides the play-period date in this period.
            PlayPeriodDate = new ImageViewModel(string.Empty, false);
            OnPageEnter = new PageEnterViewModel(Observable.ReturnUnit());
        }
    }

    public class LimitedQuestMainPlayPeriodViewModel : LimitedQuestMainViewModel, ILimitedQuestMainViewModel
    {
        private const int EXPLAIN_UNLOCK_CONDITIONS_POPUP_ID = 2004;
        private const int KEY_ITEMS_RECEIVED_POPUP_ID = 2000;

        public LimitedQuestMainPlayPeriodViewModel(EventLimitedQuestInfo eventInfo) : base(eventInfo.EventID)
        {
            UpdateBase(eventInfo);
            // Each click fetches the quest transition, binds it to the event ID and performs it.
            EventQuestButton = new ButtonViewModel(
                Observable.Return(PageRouter.Instance.GetTransition<QuestLimitedQuestTransition>())
                    .Do(transition => { transition.Bind(eventInfo.EventID); })
                    .Do(SingletonMonoBehaviour<TransitionController>.Instance.Transition)
                    .AsUnitObservable(),
                true,
                true
            );
            // When every limited quest is locked, ExplainHowToUnlockLimitedQuests returns an empty
            // stream, so the transition below never runs and only the popup appears. The
            // exclamation mark depends on HasPlayableUnclearedQuests.
            LimitedQuestButton = new ButtonWithExclamationViewModel(
                Observable.Return(eventInfo)
                    .SelectMany(ExplainHowToUnlockLimitedQuests)
                    .Select(_ => PopupController.Instance.GetTransition<LimitedQuestLimitedQuestTransition>())
                    .Do(transition => { transition.Bind(eventInfo.EventID); })
                    .Do(SingletonMonoBehaviour<TransitionController>.Instance.Transition)
                    .AsUnitObservable(),
                eventInfo.HasPlayableUnclearedQuests(),
                true,
                true
            );
            PlayPeriodDate = new ImageViewModel(eventInfo.ResourceID, true);
            LootPeriodDate = new ImageViewModel(string.Empty, false);
            // The popup source filters out amounts of 0 or less. SetupItemGainedPopupTransition
            // fills in the popup text and the item view.
            OnPageEnter = new PageEnterViewModel(Observable.ReturnUnit()
                .OpenAndCloseCommonPopup(
                    Observable.Return(eventInfo.Notifications.KeyItemGiftedAmount).Where(amount => amount > 0),
                    KEY_ITEMS_RECEIVED_POPUP_ID,
                    transition => { SetupItemGainedPopupTransition(transition, eventInfo); }
                )
                .Do(_ =>
                {
                    // Runs after the popup step emits, and marks the gift notice as seen through
                    // the component.
                    EventLimitedQuestComponent.Instance.NotifyGiftedCurrencyPopupViewed();
                }).AsUnitObservable()
            );
        }

        private void SetupItemGainedPopupTransition(
            CommonPopupTransition transition,
            EventLimitedQuestInfo eventInfo)
        {
            // The body text is formatted with the key item's name and the gifted amount as a
            // string; for example, 3 keys gives "3".
            transition.FormatBodyText(
                eventInfo.EventQuestKey.Name,
                eventInfo.Notifications.KeyItemGiftedAmount.ToString()
            );

            var itemData = new ItemThumbnailViewModel(eventInfo.EventQuestKey.ResourceID);

            // The item view is bound in a deferred callback, once the popup's extra prefab exists.
            transition.Config.BindForOtherPrefab = o =>
            {
                o.GetComponent<ItemGetView>().SetItemData(itemData);
            };
        }

        private IObservable<EventLimitedQuestInfo> ExplainHowToUnlockLimitedQuests(EventLimitedQuestInfo eventInfo)
        {
            // If at least one limited quest is unlocked, the info passes straight through to
            // navigation.
            if (!eventInfo.AreAllLimitedQuestsLocked())
            {
                return Observable.Return(eventInfo);
            }

            // After the explanation popup closes, the stream completes without a value, so the
            // navigation that follows is skipped.
            return Observable.ReturnUnit()
                .OpenAndCloseCommonPopup(EXPLAIN_UNLOCK_CONDITIONS_POPUP_ID)
                .SelectMany(_ => Observable.Empty<EventLimitedQuestInfo>());
        }
    }
}
