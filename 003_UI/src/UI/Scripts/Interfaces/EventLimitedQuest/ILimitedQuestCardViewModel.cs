/*
 * Extends the quest card with a challenge-count text, overlay flags for the locked and
 * challenge-limit-reached states, and the card's key item.
 */
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.Interfaces.EventLimitedQuest
{
    public interface ILimitedQuestCardViewModel : IQuestCardViewModel
    {
        IMultiTextViewModel ChallengeTimesText { get; }
        bool LockedOverlayEnabled { get; }
        bool ChallengeTimesReachedOverlayEnabled { get; }
        IItemViewModel KeyItem { get; }
    }
}
