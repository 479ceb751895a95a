/*
 * Builds a CharacterMaster from a Character DTO. A shared instance is created on the first
 * GetInstance call and holds the shared group and status factories. Skills go through
 * SkillFactory, evolution material through EvolutionMaterialFactory, and the id and grade are
 * wrapped in value types.
 */
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Evolution;
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Skill;

namespace Program.Scripts.Infrastructures.Factories.Unit.Character.Master
{
    public class CharacterMasterFactory
    {
        /// <summary>
        /// Set by the first GetInstance call and reused after that. Instances built with the public
        /// constructor are separate from it.
        /// </summary>
        private static CharacterMasterFactory _instance;

        private readonly GroupFactory _groupFactory;
        private readonly StatusMasterFactory _statusMasterFactory;

        /// <summary>
        /// Lets a caller supply its own group and status factories instead of the shared ones.
        /// </summary>
        public CharacterMasterFactory(GroupFactory groupFactory, StatusMasterFactory statusMasterFactory)
        {
            _groupFactory = groupFactory;
            _statusMasterFactory = statusMasterFactory;
        }

        public static CharacterMasterFactory GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new CharacterMasterFactory(GroupFactory.GetInstance(), StatusMasterFactory.GetInstance());
            return _instance;
        }

        public CharacterMaster Make(App.Models.Character dto)
        {
            // Select is deferred, so SkillFactory.Make runs only when CharacterMaster enumerates
            // these sequences. It runs again on each enumeration unless they are copied into a
            // list.
            var activeSkills = dto.activeSkills.Select(SkillFactory.Make);
            var autoSkills = dto.autoSkills.Select(SkillFactory.Make);
            var evolutionMaterial = EvolutionMaterialFactory.Make(dto.evolutionMaterial);
            return new CharacterMaster(
                new ID(dto.id),
                new Grade((int) dto.grade),
                _groupFactory.Make(dto.group),
                SkillFactory.Make(dto.defaultSkill),
                activeSkills,
                autoSkills,
                evolutionMaterial,
                _statusMasterFactory.Make(dto.statusMaster)
            );
        }
    }
}
