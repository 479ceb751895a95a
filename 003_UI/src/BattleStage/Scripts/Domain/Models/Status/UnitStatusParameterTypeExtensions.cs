/*
 * Maps each unit status parameter kind to two things. One is a function that reads the matching
 * parameter object off a unit's status. The other is a scale factor returned for use when a value
 * of that kind is parsed. Both tables are static dictionaries built once with the class, and the
 * two extension methods only index them, so a new kind has to be added to both tables.
 */
using System;
using System.Collections.Generic;

namespace BattleStage.Scripts.Domain.Models.Status
{
    public static class UnitStatusParameterTypeExtensions
    {
        /// <summary>
        /// Each lambda reads x.Status only when it is called, so one picker can be reused on any
        /// unit and yields that unit's current parameter object.
        /// </summary>
        static Dictionary<UnitStatusParameterType, Func<CharacterUnit, ParameterBase>> _delegateMap =
            new Dictionary<UnitStatusParameterType, Func<CharacterUnit, ParameterBase>>
                {
                    { UnitStatusParameterType.Attack, x => x.Status.Attack },
                    { UnitStatusParameterType.Defence, x => x.Status.Defence },
                    { UnitStatusParameterType.Agility, x => x.Status.Agility },
                    { UnitStatusParameterType.Hate, x => x.Status.Hate },

                    { UnitStatusParameterType.BadStateAffectRate, x => x.Status.BadStateAffectRate },
                    { UnitStatusParameterType.BadStateResistRate, x => x.Status.BadStateResistRate },
                    { UnitStatusParameterType.EvadeRate, x => x.Status.EvadeRate },
                    { UnitStatusParameterType.BlockRate, x => x.Status.BlockRate },
                    { UnitStatusParameterType.CriticalAttackRate, x => x.Status.CriticalAttackRate },
                    { UnitStatusParameterType.CriticalDamageMultipleRate, x => x.Status.CriticalDamageMultipleRate },

                    { UnitStatusParameterType.AdditionalAttackRate, x => x.Status.AdditionalAttackRate },
                    { UnitStatusParameterType.SuddenAttackRate, x => x.Status.SuddenAttackRate },
                    { UnitStatusParameterType.CounterAttackRate, x => x.Status.CounterAttackRate },

                    { UnitStatusParameterType.MaxHP, x => x.Status.MaxHP },
                };

        /// <summary>
        /// Plain stats scale by 1 and every rate kind scales by 0.01, so a rate written as 25
        /// becomes 0.25 once multiplied.
        /// </summary>
        static Dictionary<UnitStatusParameterType, float> _multiplier =
            new Dictionary<UnitStatusParameterType, float>()
            {
                { UnitStatusParameterType.Attack, 1f },
                { UnitStatusParameterType.Defence, 1f },
                { UnitStatusParameterType.Agility, 1f },
                { UnitStatusParameterType.Hate, 1f },

                { UnitStatusParameterType.BadStateAffectRate, 0.01f },
                { UnitStatusParameterType.BadStateResistRate, 0.01f },
                { UnitStatusParameterType.EvadeRate, 0.01f },
                { UnitStatusParameterType.BlockRate, 0.01f },
                { UnitStatusParameterType.CriticalAttackRate, 0.01f },
                { UnitStatusParameterType.CriticalDamageMultipleRate, 0.01f },

                { UnitStatusParameterType.AdditionalAttackRate, 0.01f },
                { UnitStatusParameterType.SuddenAttackRate, 0.01f },
                { UnitStatusParameterType.CounterAttackRate, 0.01f },

                { UnitStatusParameterType.MaxHP, 1f },
            };

        /// <summary>
        /// Indexes the table directly, so a kind with no entry throws KeyNotFoundException instead
        /// of returning null.
        /// </summary>
        public static Func<CharacterUnit, ParameterBase> GetParameterPicker(this UnitStatusParameterType enumValue)
        {
            return _delegateMap[enumValue];
        }

        /// <summary>
        /// Follows the same lookup rule as the picker: a kind absent from the table throws rather
        /// than falling back to 1.
        /// </summary>
        public static float GetMultiplierOnParse(this UnitStatusParameterType enumValue)
        {
            return _multiplier[enumValue];
        }
    }
}
