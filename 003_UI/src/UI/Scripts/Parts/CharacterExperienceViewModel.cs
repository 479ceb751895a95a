/*
 * Reports a character's experience and the thresholds for its current and next level, found by
 * looking up levels in the experience table's NeedExperiences entries.
 */
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;
using UI.Scripts.Interfaces.Character;

namespace UI.Scripts.Parts
{
    public class CharacterExperienceViewModel : ICharacterExperienceViewModel
    {
        private readonly Program.Scripts.Domains.Character.Character _character;
        private readonly CharacterExperienceTable _experienceTable;

        public CharacterExperienceViewModel(Program.Scripts.Domains.Character.Character character, CharacterExperienceTable experienceTable)
        {
            _character = character;
            _experienceTable = experienceTable;
        }

        public long Experience
        {
            get
            {
                return _character.Strength.Experience;
            }
        }

        /// <summary>
        /// First throws InvalidOperationException if the table has no entry for the current level.
        /// </summary>
        public long CurrentLevelExperience
        {
            get
            {
                return _experienceTable.NeedExperiences
                    .First(x => x.Key == _character.Strength.Level).Value;
            }
        }

        public long NextLevelExperience
        {
            get
            {
                // At max level the current level is reused, so NextLevelExperience equals
                // CurrentLevelExperience; otherwise a level 5 character looks up key 6.
                int nextlevel =
                    _character.Strength.IsMaxLevel ? _character.Strength.Level : _character.Strength.Level + 1;
                return _experienceTable.NeedExperiences
                    .First(x => x.Key == nextlevel).Value;
            }
        }
    }
}
