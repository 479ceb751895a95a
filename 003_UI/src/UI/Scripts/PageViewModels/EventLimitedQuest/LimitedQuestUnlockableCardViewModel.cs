/*
 * Card for a limited quest whose status is unlockable. It displays the event's quest key item, and
 * tapping the card opens the how-to-unlock common popup instead of starting a quest.
 */
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageTransitions;
using Program.Scripts.Domains.EventLimitedQuest;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Popup;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    /// <summary>
    /// 限定クエストカードの解錠状態
    /// </summary>
    public class LimitedQuestUnlockableCardViewModel : LimitedQuestCardViewModelAbstract, ILimitedQuestCardViewModel
    {
        private const int HOW_TO_UNLOCK_POPUP_ID = 2005;
        
        
        public LimitedQuestUnlockableCardViewModel(LimitedQuest limitedQuest, EventLimitedQuestInfo eventInfo) 
            : base(limitedQuest, eventInfo)
        {
            KeyItem = new ItemViewModel(eventInfo.EventQuestKey);
            Card = new ButtonViewModel(
                Observable.ReturnUnit()
                    .OpenAndCloseCommonPopup(HOW_TO_UNLOCK_POPUP_ID)
                    .AsUnitObservable(),
                isEnabled: true);
        }
    }
}
