/*
 * Exposes a fixed set of display fields of one character as read-only properties; each read goes
 * to the wrapped character, so values are current, not a snapshot.
 */
using Program.Scripts.Domains.Character;

namespace UI.Scripts.PageViewModels.Character.Enhance
{
    public class BaseCharacterParameter
    {
        private readonly Program.Scripts.Domains.Character.Character _character;

        public BaseCharacterParameter(Program.Scripts.Domains.Character.Character character)
        {
            _character = character;
        }

        public string ResourceID => _character.ResourceID.Value;
        public int Grade => _character.Spec.Grade.Value;

        public string Name => _character.Name;

        public CharacterType Type => _character.Group.CharacterType;
        public int Level => _character.Strength.Level;
        
        public bool IsLock => _character.UserSettings.IsLock.Value;
    }
}
