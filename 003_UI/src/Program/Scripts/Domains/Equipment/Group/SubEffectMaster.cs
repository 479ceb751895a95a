/*
 * Immutable sub effect entry: an ID, a name, a type string, a flag for whether it raises by ratio,
 * and a value.
 */
using System;

namespace Program.Scripts.Domains.Equipment.Group
{
    public class SubEffectMaster
    {
        public SubEffectMaster(
            SubEffectID id,
            string name,
            string type,
            bool isRaiseRatio,
            uint value)
        {
            ID = id;
            Name = name;
            Type = type;
            IsRaiseRatio = isRaiseRatio;
            Value = value;
        }

        public SubEffectID ID { get; private set; }
        public string Name { get; private set; }
        public string Type { get; private set; }
        public bool IsRaiseRatio { get; private set; }
        public uint Value { get; private set; }

        private const string FORMAT = " サブ効果マスタ (ID: {0}, Name: {1}, Type: {2}, IsRaiseRatio: {3}, Value: {4})";

        public override string ToString()
        {
            // Formats the ID's underlying int rather than the ID object, and appends the result
            // after the base type name.
            return base.ToString() + String.Format(FORMAT, ID.Value, Name, Type, IsRaiseRatio, Value);
        }
    }
}
