/*
 * Holds immutable options for automatic party composition: the attribute to build for, the
 * character type and status parameter to favour, and optionally the quest it targets. QuestID is
 * an alias for the quest domain's ID, not the party ID, and it is null when no quest is given.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using QuestID = Program.Scripts.Domains.Quest.ID;

namespace Program.Scripts.Domains.Party.AutoComposition
{
    public class AutoCompositionSettings
    {
        public AutoCompositionSettings(CharacterAttributeType characterAttributeType, CharacterType characterType,
            CharacterStatusParameterType parameter, QuestID questID = null)
        {
            CharacterAttributeType = characterAttributeType;
            PriorityCharacterType = characterType;
            PriorityParameter = parameter;
            QuestID = questID;
        }

        public CharacterAttributeType CharacterAttributeType { get; }

        public CharacterType PriorityCharacterType { get; }

        public CharacterStatusParameterType PriorityParameter { get; }

        public QuestID QuestID { get; }
    }
}
