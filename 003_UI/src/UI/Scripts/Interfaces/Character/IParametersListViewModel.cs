/*
 * Stat sheet data for one character: resource ID, type and element, then level, total parameters
 * and experience as sub-view models, the default skill, active and auto skill lists, and
 * equipment.
 */
using System.Collections.Generic;
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Skill;
using Program.Scripts.Domains.Equipment;

namespace UI.Scripts.Interfaces.Character
{
    public interface IParametersListViewModel
    {
        string ResourceID { get; }

        CharacterType CharacterType { get; }

        Element CharacterElement { get; }

        ICharacterLevelViewModel CharacterLevelViewModel { get; }

        ICharacterTotalParametersViewModel CharacterTotalParameterViewModel { get; }

        ICharacterExperienceViewModel CharacterExperienceViewModel { get; }

        Skill DefaultSkill { get; }

        List<Skill> ActiveSkillList { get; }

        List<Skill> AutoSkillList { get; }

        /// <summary>
        /// Equipment is written with its full namespace so the name binds to the domain type.
        /// </summary>
        List<Program.Scripts.Domains.Equipment.Equipment> EquipmentList { get; }
    }
}
