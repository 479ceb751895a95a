/*
 * Orders a character list for display. The first key is an attribute preference order picked from
 * the chosen attribute, the second is optionally one stat that includes the character's equipped
 * items, and the last is overall power, highest first. The five static pattern lists hold the
 * preference orders and are shared by all calls. The input list is not changed; a new sorted list
 * is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Base;
using Program.Scripts.Domains.Equipment;
using SortFilterTypes = Program.Scripts.Domains.Equipment.SortFilterTypes;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;

namespace Program.Scripts.Domains.Character
{
    public static class CharacterListExtensions
    {
        /// <summary>
        /// LINQ ordering is stable, so characters that tie on every key keep their order from the
        /// input list.
        /// </summary>
        public static List<Character> SortCharatersList(this List<Character> listUnits, IEnumerable<Equipment.Equipment> equipments, CharacterAttributeType attribute,
            CharacterStatusParameterType parameter)
        {
            // Every branch of the switch overwrites this starting value. White, Normal and any
            // other attribute fall through to the white order.
            List<CharacterAttributeType> patternAtrribute = blackPattern;
            switch (attribute)
            {
                case CharacterAttributeType.Black:
                    patternAtrribute = blackPattern;
                    break;
                case CharacterAttributeType.Red:
                    patternAtrribute = redPattern;
                    break;
                case CharacterAttributeType.Green:
                    patternAtrribute = greenPattern;
                    break;
                case CharacterAttributeType.Blue:
                    patternAtrribute = bluePattern;
                    break;
                default:
                    patternAtrribute = whitePattern;
                    break;
            }

            // The key is a position in the chosen pattern. For example, with Red the ranks are Red
            // 0, Blue 1, Green 2, White 3, Black 4 and Normal 5, so Red characters come first.
            // With Normal or the enum's zero value, every character gets the same key, the index
            // of Disable. Disable is absent from every pattern, so that key is -1, and this step
            // has no effect. A character attribute missing from the pattern also gets -1 and sorts
            // ahead of the listed ones.
            var sortData = listUnits.OrderBy(d =>
                patternAtrribute.IndexOf(((attribute == CharacterAttributeType.Normal || attribute == default(CharacterAttributeType))
                    ? CharacterAttributeType.Disable
                    : d.Spec.Attribute)));

            // Only these four parameters add a stat key. Any other value goes straight to the
            // power tiebreak.
            switch (parameter)
            {
                case CharacterStatusParameterType.Agility:
                    // The stat counts only equipment whose EquippedCharacterID matches this
                    // character's UniqueID. The equipments sequence is therefore scanned once per
                    // character for this key and again for the power key.
                    sortData = sortData.ThenByDescending(d =>
                        CharacterCalculatePower.CalculateValue(d.Strength.Agility,
                            equipments.Where(e => e.EquippedCharacterID == d.UniqueID),
                            SortFilterTypes.EquipRandomSubFilterType.Agility));
                    break;
                case CharacterStatusParameterType.Defense:
                    sortData = sortData.ThenByDescending(d =>
                        CharacterCalculatePower.CalculateValue(d.Strength.Defense,
                            equipments.Where(e => e.EquippedCharacterID == d.UniqueID),
                            SortFilterTypes.EquipRandomSubFilterType.Defense));
                    break;
                case CharacterStatusParameterType.Attack:
                    sortData = sortData.ThenByDescending(d =>
                        CharacterCalculatePower.CalculateValue(d.Strength.Attack,
                            equipments.Where(e => e.EquippedCharacterID == d.UniqueID),
                            SortFilterTypes.EquipRandomSubFilterType.Attack));
                    break;
                case CharacterStatusParameterType.Hp:
                    sortData = sortData.ThenByDescending(d =>
                        CharacterCalculatePower.CalculateValue(d.Strength.Hp,
                            equipments.Where(e => e.EquippedCharacterID == d.UniqueID),
                            SortFilterTypes.EquipRandomSubFilterType.Hp));
                    break;

            }

            // 強さ
            return
                sortData
                    .ThenByDescending(d => CharacterCalculatePower.CalculatePower(d, equipments))
                    .ToList()
                ;
        }

        /// <summary>
        /// Each pattern lists six attributes, with its own attribute first and Normal last. An
        /// attribute's index in the list is its sort rank.
        /// </summary>
        static readonly List<CharacterAttributeType> bluePattern = new List<CharacterAttributeType>()
        {
            CharacterAttributeType.Blue,
            CharacterAttributeType.Red,
            CharacterAttributeType.White,
            CharacterAttributeType.Black,
            CharacterAttributeType.Green,
            CharacterAttributeType.Normal,
        };


        static readonly List<CharacterAttributeType> redPattern = new List<CharacterAttributeType>()
        {
            CharacterAttributeType.Red,
            CharacterAttributeType.Blue,
            CharacterAttributeType.Green,
            CharacterAttributeType.White,
            CharacterAttributeType.Black,
            CharacterAttributeType.Normal,
        };

        static readonly List<CharacterAttributeType> greenPattern = new List<CharacterAttributeType>()
        {
            CharacterAttributeType.Green,
            CharacterAttributeType.Blue,
            CharacterAttributeType.Red,
            CharacterAttributeType.Black,
            CharacterAttributeType.White,
            CharacterAttributeType.Normal,
        };

        static readonly List<CharacterAttributeType> whitePattern = new List<CharacterAttributeType>()
        {
            CharacterAttributeType.White,
            CharacterAttributeType.Blue,
            CharacterAttributeType.Green,
            CharacterAttributeType.Black,
            CharacterAttributeType.Red,
            CharacterAttributeType.Normal,
        };
        static readonly List<CharacterAttributeType> blackPattern = new List<CharacterAttributeType>()
        {
            CharacterAttributeType.Black,
            CharacterAttributeType.Red,
            CharacterAttributeType.Green,
            CharacterAttributeType.White,
            CharacterAttributeType.Blue,
            CharacterAttributeType.Normal,
        };
    }
}
