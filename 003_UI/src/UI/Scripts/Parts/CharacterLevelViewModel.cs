/*
 * Exposes a character's current and maximum level, read from its Strength on each access, so the
 * values follow the character object rather than a snapshot taken at construction.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character;

namespace UI.Scripts.Parts
{
    public class CharacterLevelViewModel : ICharacterLevelViewModel
    {
        private readonly Program.Scripts.Domains.Character.Character _character;

        public CharacterLevelViewModel(Program.Scripts.Domains.Character.Character character)
        {
            _character = character;
        }

        public int CurrentLevel
        {
            get
            {
                return _character.Strength.Level;
            }
        }

        public int MaxLevel
        {
            get
            {
                return _character.Strength.MaxLevel;
            }
        }
    }
}
