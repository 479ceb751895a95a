/*
 * Immutable main effect entry for equipment: an equip type and a value range given by MaxValue and
 * MinValue, with the display name taken from the type.
 */
using System;
using Program.Scripts.Extensions;

namespace Program.Scripts.Domains.Equipment.Group
{
    public class MainEffectMaster
    {
        public MainEffectMaster(EquipType type, uint maxValue, uint minValue)
        {
            Type = type;
            MaxValue = maxValue;
            MinValue = minValue;
        }

        public EquipType Type { get; private set; }
        public uint MaxValue { get; private set; }
        public uint MinValue { get; private set; }

        public string Name => Type.ToDisplayName();

        private const string FORMAT = " メイン効果マスタ (Type: {0}, MaxValue: {1}, MinValue: {2})";

        public override string ToString()
        {
            // Appends the formatted fields to the base result, which is the type's full name.
            return base.ToString() + String.Format(FORMAT, Type, MaxValue, MinValue);
        }
    }
}
