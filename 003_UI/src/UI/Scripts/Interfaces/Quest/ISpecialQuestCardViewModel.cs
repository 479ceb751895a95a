/*
 * Special quest card: the quest, its key type, and reactive open and limit-reached flags.
 * Remaining time until start and until expiry are reactive TimeSpans, beside the HasLimitedTime,
 * IsAlwaysOpen, IsAlwaysClose and HasLimitedCount flags. The release and card clicks are handlers.
 */
using System;
using Program.Scripts.Domains.Item.QuestOpenItem;
using Program.Scripts.Domains.Quest;
using UniRx;

namespace UI.Scripts.Interfaces.Quest
{
    public interface ISpecialQuestCardViewModel
    {
        Program.Scripts.Domains.Quest.Quest Quest { get; }
        IReadOnlyReactiveProperty<bool> IsOpen { get; }
        IReadOnlyReactiveProperty<bool> ReachedLimitCount { get; }
        KeyType KeyType { get; }
        bool HasLimitedTime { get; }
        bool IsAlwaysOpen { get; }
        bool IsAlwaysClose { get; }
        IReadOnlyReactiveProperty<TimeSpan> RemainExpireTime { get; }
        IReadOnlyReactiveProperty<TimeSpan> RemainStartTime { get; }
        bool HasLimitedCount { get; }
        void OnClickReleaseButton();
        void OnClickCard();
    }
}
