/*
 * Immutable holder of a character's display information: the constructor copies each argument into
 * a get-only property, with id becoming ResourceId and messages becoming MessageText.
 */
using Program.Scripts.Domains.Character;
using System.Collections.Generic;
using UI.Scripts.Interfaces.Character;

namespace UI.Scripts.PageViewModels.Character
{
    public class CharacterInformationViewModel : ICharacterInformation
    {
        public CharacterInformationViewModel(string id, string name, string crownName, int grade, int worldId, CharacterType type,
            List<string> messages)
        {
            ResourceId = id;
            Name = name;
            CrownName = crownName;
            Grade = grade;
            WorldId = worldId;
            CharacterType = type;
            // The list is stored by reference, so later changes the caller makes to it show
            // through MessageText.
            MessageText = messages;
        }

        public string Name { get; }
        public string CrownName { get; }
        public string ResourceId { get; }

        public int Grade { get; }
        public int WorldId { get; }

        public CharacterType CharacterType { get; }
        public List<string> MessageText { get; }
    }
}
