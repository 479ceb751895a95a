/*
 * Contract for the subpage that lists limited quests: quest cards, key and currency items, an
 * unlock button and a lock timer. Watch is the only observable and emits the view model itself.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Parts;
using UniRx;

namespace UI.Scripts.Interfaces.EventLimitedQuest
{
    public interface ILimitedQuestSelectSubpageViewModel
    {
        List<ILimitedQuestCardViewModel> LimitedQuests { get; }
        IItemViewModel CurrencyItem { get; }
        IItemViewModel KeyItem { get; }
        IButtonViewModel UnlockButton { get; }
        ITimerViewModel TimerToLock { get; }

        public IObservable<ILimitedQuestSelectSubpageViewModel> Watch();
    }
}
