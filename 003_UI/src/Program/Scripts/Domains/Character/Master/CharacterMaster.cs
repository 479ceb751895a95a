/*
 * Static master data for one character: its ID, grade, group, skills, evolution materials and
 * status ranges. Some values are copied out of the group and its flavor so callers can read them
 * directly from the character.
 */
using Program.Scripts.Domains.Character.Evolution;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Skill;
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Status;

namespace Program.Scripts.Domains.Character.Master
{
    public class CharacterMaster
    {
        /// <summary>
        /// The constructor reads group.ResourceID, group.Valuation and group.Flavor, so group and
        /// its Flavor must be non-null.
        /// </summary>
        public CharacterMaster(
            ID id,
            Grade grade,
            Group group,
            Skill.Skill defaultSkill,
            IEnumerable<Skill.Skill> activeSkills,
            IEnumerable<Skill.Skill> autoSkills,
            IEnumerable<EvolutionMaterial> evolutionMaterials,
            StatusMaster statusMaster
        )
        {
            ID = id;
            Grade = grade;
            Group = group;
            DefaultSkill = defaultSkill;
            ActiveSkills = activeSkills;
            AutoSkills = autoSkills;
            EvolutionMaterials = evolutionMaterials;
            StatusMaster = statusMaster;

            // These are snapshots taken at construction, so they match the group only for as long
            // as the group keeps them.
            ResourceID = group.ResourceID;
            Valuation = group.Valuation;
            Eponym = group.Flavor.Eponym;
            Text = group.Flavor.Text;
        }

        public ID ID { get; }

        public ResourceID ResourceID { get; }

        public Grade Grade { get; }

        public Status.Valuation Valuation { get; }
        /// <summary>
        /// Derived from the grade: grade 7 gives 70, and any other grade gives 50.
        /// </summary>
        public int MaxLevel => Grade.MaxLevel;

        public Eponym Eponym { get; }

        public Flavor.Text Text { get; }

        public Group Group { get; }

        public Skill.Skill DefaultSkill { get; }

        /// <summary>
        /// Stored as passed in, so a lazy sequence is evaluated again each time it is enumerated.
        /// </summary>
        public IEnumerable<Skill.Skill> ActiveSkills { get; }

        public IEnumerable<Skill.Skill> AutoSkills { get; }

        public IEnumerable<EvolutionMaterial> EvolutionMaterials { get; }
        public StatusMaster StatusMaster { get; }
    }
}
