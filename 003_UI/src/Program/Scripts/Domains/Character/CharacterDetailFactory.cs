/*
 * Converts several server message shapes into one CharacterDetail. Each overload builds the same
 * six parts: the unit, its flavor from the character group, the active and auto skill lists, the
 * default skill and the evolution materials. Skills go through SkillFactory, and the unit is built
 * by the infrastructure CharacterFactory. The overloads differ in how much data their source
 * carries, so a detail built from a listable character is only partly filled.
 */
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Character.Evolution;
using Program.Scripts.Domains.Character.Flavor;
using Program.Scripts.Domains.Character.Skill;

namespace Program.Scripts.Domains.Character {
    public class CharacterDetailFactory {
        /// <summary>
        /// Skills, group and materials are read from the nested character field, but isOwner is
        /// taken from the outer message.
        /// </summary>
        public static CharacterDetail Make(Unit protobuf) {
            var unit = Infrastructures.Factories.Character.CharacterFactory.Make(protobuf, protobuf.isOwner);
            var flavor = FlavorFactory.Make(protobuf.character.group);
            var activeSkills = protobuf.character.activeSkills.Select(SkillFactory.Make).ToList();
            var autoSkills = protobuf.character.autoSkills.Select(SkillFactory.Make).ToList();
            var defaultSkill = SkillFactory.Make(protobuf.character.defaultSkill);
            // Materials are built inline rather than through EvolutionMaterialFactory. The item id
            // and amount are cast to int, and the icon id is turned into its string form.
            var evolutionMaterials = protobuf.character.evolutionMaterial.Select(material => new Evolution.EvolutionMaterial(
                (int) material.item_master_id,
                material.name,
                material.description,
                material.icon_id.ToString(),
                (int) material.amount
            )).ToList();
            return new CharacterDetail(
                unit,
                flavor,
                activeSkills,
                autoSkills,
                defaultSkill,
                evolutionMaterials
            );
        }

        /// <summary>
        /// Only the unit inside the enhancement result is used, so this gives the same detail as
        /// calling Make with that unit directly.
        /// </summary>
        public static CharacterDetail Make(EnhancementUnitResult protobuf) {
            return Make(protobuf.unit);
        }

        public static CharacterDetail Make(App.Models.Character protobuf) {
            var unit = Infrastructures.Factories.Character.CharacterFactory.Make(protobuf);
            var flavor = FlavorFactory.Make(protobuf.group);
            var activeSkills = protobuf.activeSkills.Select(SkillFactory.Make).ToList();
            var autoSkills = protobuf.autoSkills.Select(SkillFactory.Make).ToList();
            var defaultSkill = SkillFactory.Make(protobuf.defaultSkill);
            var evolutionMaterials = EvolutionMaterialFactory.Make(protobuf.evolutionMaterial);
            return new CharacterDetail(
                unit,
                flavor,
                activeSkills,
                autoSkills,
                defaultSkill,
                evolutionMaterials
            );
        }


        public static CharacterDetail Make(ListableCharacter protobuf) {
            var unit = Infrastructures.Factories.Character.CharacterFactory.Make(protobuf);
            var flavor = FlavorFactory.Make(protobuf.group);
            // This source supplies no skill or material data here, so both lists are empty and the
            // default skill is null. Callers of this overload must cope with a null default skill.
            var activeSkills = new System.Collections.Generic.List<Skill.Skill>();
            var autoSkills = new System.Collections.Generic.List<Skill.Skill>();
            var defaultSkill = (Skill.Skill) null;
            var evolutionMaterials = new System.Collections.Generic.List<Evolution.EvolutionMaterial>();
            return new CharacterDetail(
                unit,
                flavor,
                activeSkills,
                autoSkills,
                defaultSkill,
                evolutionMaterials
            );
        }
    }
}
