/*
 * Exposes the displayed stats of a character's "before" detail and its progress toward the next
 * level. Every value is read from the wrapped detail when asked, and the experience table is used
 * only for the progress rate.
 */
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UniRx;

namespace UI.Scripts.PageViewModels.Character.Evolution
{
    public class BaseCharacterParameter
    {
        private readonly CharacterDetail _before;
        private readonly CharacterExperienceTable _experienceTable;

        public BaseCharacterParameter(
            CharacterDetail before,
            CharacterExperienceTable experienceTable)
        {
            _before = before;
            _experienceTable = experienceTable;
        }
        public string ResourceID => _before.Character.ResourceID.Value;
        public CharacterType CharacterType => _before.Character.Group.CharacterType;
        public int Grade => _before.Character.Spec.Grade.Value;
        public string Name => _before.Character.Name;
        public bool IsLock => _before.Character.UserSettings.IsLock.Value;
        public int Level => _before.Character.Strength.Level;
        public bool IsLevelMax => _before.Character.Strength.IsMaxLevel;
        public int Hp => _before.Character.Strength.Hp;
        public int Attack => _before.Character.Strength.Attack;
        public int Defense => _before.Character.Strength.Defense;
        public int Agility => _before.Character.Strength.Agility;
        public float ExperienceRate
        {
            get
            {
                // レベルMAXの時は必ず1を返す
                if (IsLevelMax) return 1.0f;
                // Progress is measured between the thresholds for this level and the next, and the
                // numerator is cast to float before dividing; e.g. level 5 at 100, level 6 at 200
                // and 150 experience give (150 - 100) / (200 - 100) = 0.5. First throws if either
                // level is missing from the table, and the early return above keeps a max-level
                // character from looking up the level after it.
                var thisLevelExp = _experienceTable.NeedExperiences.First(x => x.Key == _before.Character.Strength.Level).Value;
                var nextLevelExp = _experienceTable.NeedExperiences.First(x => x.Key == _before.Character.Strength.Level + 1).Value;
                return (float)(_before.Character.Strength.Experience - thisLevelExp) / (nextLevelExp - thisLevelExp);
            }
        }
    }
}
