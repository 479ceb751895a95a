/*
 * Combines a character's group with its grade. Valuation, character type, element and affiliation
 * are taken from the group in the constructor, and Attribute maps the battle element to the
 * sort/filter attribute type.
 */
using UI.Scripts.UIEnum.SortFilterType.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Character.Flavor;

namespace Program.Scripts.Domains.Character.Status {
    public class Spec {
        /// <summary>
        /// The group is dereferenced at once, so a null group throws NullReferenceException here.
        /// </summary>
        public Spec(Group group, Grade grade) {
            Group = group;
            Grade = grade;
            Valuation = group.Valuation;
            CharacterType = group.CharacterType;
            Element = group.Element;
            Affiliation = group.Affiliation;
        }

        public Grade Grade { get; }
        public Valuation Valuation { get; }
        public CharacterType CharacterType { get; }
        public BattleStage.Scripts.Domain.BattleUnit.Element Element { get; }
        public CharacterAttributeType Attribute {
            get {
                // The six named elements map one to one to attribute types; any other Element
                // value falls through to CharacterAttributeType.None.
                switch (Element) {
                    case BattleStage.Scripts.Domain.BattleUnit.Element.RED:
                        return CharacterAttributeType.Red;
                    case BattleStage.Scripts.Domain.BattleUnit.Element.BLUE:
                        return CharacterAttributeType.Blue;
                    case BattleStage.Scripts.Domain.BattleUnit.Element.GREEN:
                        return CharacterAttributeType.Green;
                    case BattleStage.Scripts.Domain.BattleUnit.Element.WHITE:
                        return CharacterAttributeType.White;
                    case BattleStage.Scripts.Domain.BattleUnit.Element.BLACK:
                        return CharacterAttributeType.Black;
                    case BattleStage.Scripts.Domain.BattleUnit.Element.NORMAL:
                        return CharacterAttributeType.Normal;
                    default:
                        return CharacterAttributeType.None;
                }
            }
        }
        public Affiliation Affiliation { get; }
        public Group Group { get; }
    }
}
