/*
 * Bundles a character with its flavor data and its optional active, auto and default skills and
 * evolution materials. Any argument that is left out stays null, so readers must check for null
 * before using it.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Skill;
using Program.Scripts.Domains.Character.Evolution;

namespace Program.Scripts.Domains.Character
{
    public class CharacterDetail
    {
        public CharacterDetail(
            Character character,
            Flavor.Flavor flavor,
            List<Skill.Skill> activeSkills = null,
            List<Skill.Skill> autoSkills = null,
            Skill.Skill defaultSkill = null,
            List<EvolutionMaterial> materials = null
        )
        {
            Character = character;
            Flavor = flavor;
            ActiveSkills = activeSkills;
            AutoSkills = autoSkills;
            DefaultSkill = defaultSkill;
            EvolutionMaterials = materials;
        }

        public Character Character { get;private set; }
        public Flavor.Flavor Flavor { get; private set; }

        public List<Skill.Skill> ActiveSkills { get; }
        public List<Skill.Skill> AutoSkills { get; }
        public Skill.Skill DefaultSkill { get; }

        public List<EvolutionMaterial> EvolutionMaterials { get; }

        /// <summary>
        /// Returns the wrapped character's unique ID, so it needs Character to be non-null.
        /// </summary>
        public UniqueID GetID()
        {
            return Character.UniqueID;
        }
    }
}
