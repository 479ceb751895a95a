/*
 * Card for a limited quest that is already unlocked. Tapping it goes through a battle click
 * handler built from the event's limited-quest chapter, this card's quest and the event ID.
 */
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageTransitions;
using Program.Scripts.Domains.EventLimitedQuest;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    /// <summary>
    /// 限定クエストカードの解錠後状態
    /// </summary>
    public class LimitedQuestUnlockedCardViewModel : LimitedQuestCardViewModelAbstract, ILimitedQuestCardViewModel
    {
        public LimitedQuestUnlockedCardViewModel(LimitedQuest limitedQuest, EventLimitedQuestInfo eventInfo) 
            : base(limitedQuest, eventInfo)
        {
            Card = new LimitedQuestBattleCardClickHandlerViewModel(
                eventInfo.LimitedQuestChapter, 
                limitedQuest.Quest,
                eventInfo.EventID);
        }
    }
}
