/*
 * Computes one power score for a character. Equipment bonuses are first added to each of four
 * stats, and the results are then combined with fixed weights.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Equipment.SortFilterTypes;

namespace Program.Scripts.Domains.Character
{
    public static class CharacterCalculatePower
    {
        private const float ATTACK_ADJUSTMENT_VALUE = 0.86f;
        private const float DEFENSE_ADJUSTMENT_VALUE = 1.5f;
        private const float AGILITY_ADJUSTMENT_VALUE = 37f;

        /// <summary>
        /// With no equipment, hp 1000, attack 500, defense 200 and agility 10 give 1000 + 500×0.86
        /// + 200×1.5 + 10×37 = 1000 + 430 + 300 + 370 = 2100.
        /// </summary>
        public static float CalculatePower(Character character, IEnumerable<Equipment.Equipment> equipments)
        {
            // Only equipment whose EquippedCharacterID matches the character counts. The sequence
            // is lazy, so it is re-filtered for each stat.
            var eqs = equipments.Where( equip => equip.EquippedCharacterID == character.UniqueID );
            float hp = CalculateValue(character.Strength.Hp, eqs, EquipRandomSubFilterType.Hp);
            float agility = CalculateValue(character.Strength.Agility, eqs, EquipRandomSubFilterType.Agility);
            float attack = CalculateValue(character.Strength.Attack, eqs, EquipRandomSubFilterType.Attack);
            float defense = CalculateValue(character.Strength.Defense, eqs, EquipRandomSubFilterType.Defense);

            return hp + attack * ATTACK_ADJUSTMENT_VALUE + defense * DEFENSE_ADJUSTMENT_VALUE + agility * AGILITY_ADJUSTMENT_VALUE;
        }

        /// <summary>
        /// A main effect adds its raw value flat, while sub and random effects count as percentages
        /// of the original value and do not compound. For example, base 1000 with a main +50 and a
        /// sub 10 gives 1000 + 50 + 0.10×1000 = 1150. An effect adds only when its parameter type
        /// equals effectTarget.
        /// </summary>
        public static float CalculateValue(float originValue, IEnumerable<Equipment.Equipment> characterEquipments, EquipRandomSubFilterType effectTarget)
        {
            return originValue +
                characterEquipments.Where( equip => equip.Effects.Main.EffectParameterType == effectTarget )
                    .Sum( equip => equip.Effects.Main.RawValue )
                +
                characterEquipments.Where( equip => equip.Effects.Sub.EffectParameterType == effectTarget )
                    .Sum( equip => equip.Effects.Sub.RawValue / 100f ) * originValue
                +
                characterEquipments.Where( equip => equip.Effects.Random.EffectParameterType == effectTarget )
                    .Sum( equip => equip.Effects.Random.RawValue / 100f ) * originValue;
        }
    }
}
