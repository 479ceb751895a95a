/*
 * Gathers a character's data for the parameters tab. The constructor stores the character and the
 * caller's lists, and builds the level, total-parameter and experience view models from them once.
 * The identity properties read through to the character every time they are accessed.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Skill;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Parts;

namespace UI.Scripts.PageViewModels.Character
{
    /// <summary>
    /// Parameters tab of the character status detail: identity, level, stats with and without
    /// equipment, experience, skills and the equipment worn.
    /// </summary>
    public class ParametersListViewModel : IParametersListViewModel
    {
        /// <summary>
        /// Kept only for the read-through properties below.
        /// </summary>
        private readonly Program.Scripts.Domains.Character.Character _character;

        /// <summary>
        /// Without an experience table there is nothing to look the level's experience up in, so
        /// CharacterExperienceViewModel stays null.
        /// </summary>
        public ParametersListViewModel(Program.Scripts.Domains.Character.Character character, Skill defaultSkill,
            List<Skill> activeSkillList, List<Skill> autoSkillList,
            List<Program.Scripts.Domains.Equipment.Equipment> equipmentList,
            CharacterExperienceTable experienceTable)
        {
            _character = character;
            DefaultSkill = defaultSkill;
            ActiveSkillList = activeSkillList;
            AutoSkillList = autoSkillList;
            EquipmentList = equipmentList;
            CharacterLevelViewModel = new CharacterLevelViewModel(character);
            // This view model gets the same list instance that EquipmentList exposes.
            CharacterTotalParameterViewModel = new CharacterTotalParametersViewModel(character, equipmentList);
            if (experienceTable != null)
            {
                CharacterExperienceViewModel = new CharacterExperienceViewModel(character, experienceTable);
            }
        }

        /// <summary>
        /// Read from the character on each access rather than copied in the constructor.
        /// </summary>
        public string ResourceID => _character.ResourceID.Value;

        public CharacterType CharacterType => _character.Group.CharacterType;

        public Element CharacterElement => _character.Group.Element;

        /// <summary>
        /// Created once in the constructor and never replaced.
        /// </summary>
        public ICharacterLevelViewModel CharacterLevelViewModel { get; }

        public ICharacterTotalParametersViewModel CharacterTotalParameterViewModel { get; }

        /// <summary>
        /// Null when the constructor got no experience table, so readers must check for it.
        /// </summary>
        public ICharacterExperienceViewModel CharacterExperienceViewModel { get; }

        public Skill DefaultSkill { get; }

        /// <summary>
        /// These are the caller's list instances, not copies, so changes the caller makes to them
        /// show here.
        /// </summary>
        public List<Skill> ActiveSkillList { get; }

        public List<Skill> AutoSkillList { get; }

        public List<Program.Scripts.Domains.Equipment.Equipment> EquipmentList { get; }
    }
}
