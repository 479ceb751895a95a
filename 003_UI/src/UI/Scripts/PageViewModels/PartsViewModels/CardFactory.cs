/*
 * Builds a card view model for a quest by looking up a generator for its QuestType in a static
 * table: QuestBattle quests become QuestCardViewModel and Episode quests StoryCardViewModel, each
 * getting the quest, resource ID and click button.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Quest.QuestBattle;
using Program.Scripts.Domains.World.Chapter;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    using Quest = Program.Scripts.Domains.Quest.Quest;
    public static class CardFactory
    {
        /// <summary>
        /// Keyed by quest type; an entry added here is all Make needs to support another type.
        /// </summary>
        private static readonly Dictionary<QuestType,
            System.Func<Quest, string, IButtonViewModel, ICardViewModel>> _generators
            =
            new Dictionary<QuestType, System.Func<Quest, string, IButtonViewModel, ICardViewModel>>
            {
                {QuestType.QuestBattle, MakeQuestCard},
                {QuestType.Episode, MakeStoryCard},
            };

        /// <summary>
        /// Any other QuestType has no entry, so the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public static ICardViewModel Make(Quest quest, string resourceID, IButtonViewModel clickHandler)
        {
            return _generators[quest.QuestType](quest, resourceID, clickHandler);
        }

        private static ICardViewModel MakeStoryCard(Quest quest, string resourceID, IButtonViewModel clickHandler)
        {
            return new StoryCardViewModel(quest, resourceID, clickHandler);
        }

        private static ICardViewModel MakeQuestCard(Quest quest, string resourceID, IButtonViewModel clickHandler)
        {
            return new QuestCardViewModel(quest, resourceID, clickHandler);
        }
    }
}
