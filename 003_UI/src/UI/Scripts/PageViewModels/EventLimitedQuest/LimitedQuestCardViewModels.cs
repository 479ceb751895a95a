/*
 * Card view models for limited quests. The base class fills the challenge-count text, the key item
 * and the background, turns both overlays off and gives the card a placeholder button whose click
 * stream never emits. Each of the two subclasses turns on one overlay and replaces Card with a
 * button that opens and closes an explanation popup. Neither subclass ever leads into the quest
 * itself.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.EventLimitedQuest;
using Program.Scripts.Domains.Quest.QuestBattle.LimitCondition;
using UI.Scripts.Interfaces.EventLimitedQuest;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageViewModels.PartsViewModels;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.EventLimitedQuest
{
    public class LimitedQuestCardViewModelAbstract : QuestCardViewModel
    {
        /// <summary>
        /// The quest battle's values are read once, in this constructor. A card therefore shows the
        /// counts it had when it was built until it is built again.
        /// </summary>
        public LimitedQuestCardViewModelAbstract(LimitedQuest limitedQuest,
            EventLimitedQuestInfo eventInfo) : base(
            limitedQuest.Quest,
            eventInfo.ResourceID,
            new ButtonViewModel(Observable.Empty<Unit>(), false, true)
        )
        {
            var challengeLimit = limitedQuest.Quest.GetQuestBattle().Conditions.ChallengeLimit;
            // The text gets two parts in the order current then max; with 2 tries used out of 5
            // the list is "2", "5".
            ChallengeTimesText = new MultiTextViewModel(
                new List<string>
                {
                    challengeLimit.CurrentCount.ToString(),
                    challengeLimit.MaxCount.ToString()
                },
                true
            );
            KeyItem = new ItemViewModel(eventInfo.EventQuestKey, false);
            Background = new ImageViewModel(eventInfo.ResourceID, true);
            // Both overlays start off, and each subclass then turns on only its own overlay.
            LockedOverlayEnabled = false;
            ChallengeTimesReachedOverlayEnabled = false;
        }

        public IMultiTextViewModel ChallengeTimesText { get; protected set; }
        public bool ChallengeTimesReachedOverlayEnabled { get; protected set; }
        public bool LockedOverlayEnabled { get; protected set; }
        public IItemViewModel KeyItem { get; protected set; }
    }

    public class LimitedQuestChallengeLimitReachedCardViewModel : LimitedQuestCardViewModelAbstract, ILimitedQuestCardViewModel
    {
        private const int CHALLENGE_LIMIT_EXPLANATION_POPUP_ID = 2007;

        public LimitedQuestChallengeLimitReachedCardViewModel(
            LimitedQuest limitedQuest,
            EventLimitedQuestInfo eventInfo) : base(limitedQuest, eventInfo)
        {
            ChallengeTimesReachedOverlayEnabled = true;
            // Tapping opens the popup for CHALLENGE_LIMIT_EXPLANATION_POPUP_ID, then closes it;
            // the result is reduced to Unit.
            Card = new ButtonViewModel(
                Observable.ReturnUnit()
                    .OpenAndCloseCommonPopup(CHALLENGE_LIMIT_EXPLANATION_POPUP_ID)
                    .AsUnitObservable(),
                true,
                true
            );
        }
    }

    public class LimitedQuestLockedCardViewModel : LimitedQuestCardViewModelAbstract, ILimitedQuestCardViewModel
    {
        private const int OPEN_CONDITION_POPUP_ID = 2004;

        public LimitedQuestLockedCardViewModel(LimitedQuest limitedQuest,
            EventLimitedQuestInfo eventInfo) : base(limitedQuest, eventInfo)
        {
            LockedOverlayEnabled = true;
            // Same pattern as the challenge-limit card, but with OPEN_CONDITION_POPUP_ID and the
            // locked overlay.
            Card = new ButtonViewModel(
                Observable.ReturnUnit()
                    .OpenAndCloseCommonPopup(OPEN_CONDITION_POPUP_ID)
                    .AsUnitObservable(),
                true,
                true
            );
        }
    }
}
