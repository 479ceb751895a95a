/*
 * Compares a character before and after enhancement for the result screen, exposing each stat from
 * both versions plus flags for which ones rose. Grade and the level cap are taken from the after
 * version only.
 */
using Program.Scripts.Domains.Character;
using UI.Scripts.Interfaces.Character.Enhance;

namespace UI.Scripts.PageViewModels.Character.Enhance
{
    public class CharacterEnhanceResultParametersViewModel:ICharacterEnhanceResultParametersViewModel
    {
        private readonly Program.Scripts.Domains.Character.Character _before;
        private readonly Program.Scripts.Domains.Character.Character _after;
        
        public CharacterEnhanceResultParametersViewModel(Program.Scripts.Domains.Character.Character before,Program.Scripts.Domains.Character.Character after)
        {
            _before = before;
            _after = after;
        }

        public int Grade => _after.Spec.Grade.Value;

        public int MaxLevel => _after.Strength.MaxLevel;
        public int BeforeLevel => _before.Strength.Level;
        public int BeforeHp => _before.Strength.Hp;
        public int BeforeAttack => _before.Strength.Attack;
        public int BeforeDefense => _before.Strength.Defense;
        public int BeforeAgility => _before.Strength.Agility;

        public int AfterLevel => _after.Strength.Level;
        public int AfterHp => _after.Strength.Hp;
        public int AfterAttack => _after.Strength.Attack;
        public int AfterDefense => _after.Strength.Defense;
        public int AfterAgility => _after.Strength.Agility;

        /// <summary>
        /// Comparisons are strict, so an unchanged value gives false. For example, levels 10 to 15
        /// with MaxLevel 15 give IsLevelUp true and IsAfterLevelMax true.
        /// </summary>
        public bool IsLevelUp => AfterLevel > BeforeLevel;
        public bool IsAfterLevelMax => AfterLevel >= MaxLevel;
        public bool IsHpUp => BeforeHp < AfterHp;
        public bool IsAttackUp => BeforeAttack < AfterAttack;
        public bool IsDefenseUp => BeforeDefense < AfterDefense;
        public bool IsAgilityUp => BeforeAgility < AfterAgility;
    }
}
