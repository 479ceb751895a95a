/*
 * Builds the subpage state shown once an event's limited quests are unlocked. UpdateBase fills the
 * shared quest cards and items, the unlock button is disabled with an empty stream, and a timer
 * counts down to the time the quests lock.
 */
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageViewModels.PartsViewModels;
using Program.Scripts.Components.EventLimitedQuest;
using Program.Scripts.Domains.EventLimitedQuest;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    /// <summary>
    /// イベント限定版クエスト選択シーンの解錠後画面のViewModel
    /// </summary>
    public class LimitedQuestSelectSubpageUnlockedStateViewModel : LimitedQuestSelectSubpageViewModel, ILimitedQuestSelectSubpageViewModel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LimitedQuestSelectSubpageUnlockedStateViewModel(EventLimitedQuestInfo eventInfo) : base(eventInfo.EventID)
        {
            UpdateBase(eventInfo);
            UnlockButton = new ButtonViewModel(Observable.Empty<Unit>(), isEnabled: false);
            // SelectMany defers the call to Refresh until the timer subscribes to this stream,
            // rather than running it during construction.
            TimerToLock = new TimerViewModel(Observable.ReturnUnit().SelectMany(_ => EventLimitedQuestComponent.Instance.Refresh()),
                eventInfo.LimitedQuestLockedAt);
        }
    }
}
