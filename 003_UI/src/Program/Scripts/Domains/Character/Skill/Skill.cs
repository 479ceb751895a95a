/*
 * An immutable skill description, built either from explicit values or from a JSON body, plus
 * helpers on SkillCategory that say which categories take their resource ID from the character and
 * which show no recast turn.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using SimpleJSON;

namespace Program.Scripts.Domains.Character.Skill {
    public class Skill {
        public Skill(int skillId, string name, int element, int recast, string resourceID, string explain) {
            SkillId = skillId;
            Name = name;
            Element = (Element)element;
            RecastTurn = recast;
            ResourceID = resourceID;
            Explanation = explain;
        }
        /// <summary>
        /// Reads name, element, recastTurn, explanation and resourceID by key from the JSON body;
        /// element arrives as an int and is cast to Element.
        /// </summary>
        public Skill(int skillId, JSONNode json) {
            SkillId = skillId;
            Name = json["name"].Value;
            Element = (Element)json["element"].AsInt;
            RecastTurn = json["recastTurn"].AsInt;
            Explanation = json["explanation"].Value;
            ResourceID = json["resourceID"].Value;
        }
        public int SkillId { get; }
        public string ResourceID { get; }
        public string Name { get; }
        public Element Element { get; }
        public int RecastTurn { get; }
        public string Explanation { get; }
    }

    public static class SkillCategoryExtensions {
        /// <summary>
        /// Only ActiveSkill1 and ActiveSkill2 return true.
        /// </summary>
        public static bool ShouldUseCharacterIDForResourceID(this SkillCategory category) {
            return category == SkillCategory.ActiveSkill1 || category == SkillCategory.ActiveSkill2;
        }

        /// <summary>
        /// BasicSkill and AutoSkill have no recast turn to show.
        /// </summary>
        public static bool HasNoRecustTurn(this SkillCategory category) {
			return category == SkillCategory.BasicSkill || category == SkillCategory.AutoSkill;
        }
    }
}
