// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"Effect")]
    public partial class Effect : IExtensible
    {
        /// <summary>
        /// Tags 1 to 7 are fixed by the contract: renaming a property leaves the wire unchanged,
        /// but changing a number makes stored or sent data land in the wrong field.
        /// </summary>
        [ProtoMember(1, Name = @"name")]
        public string name { get; set; }

        [ProtoMember(2, Name = @"currentvalue")]
        public int currentvalue { get; set; }

        /// <summary>
        /// minValue and maxValue are signed ints, so negative bounds can be carried.
        /// </summary>
        [ProtoMember(3, Name = @"minValue")]
        public int minValue { get; set; }

        [ProtoMember(4, Name = @"maxValue")]
        public int maxValue { get; set; }

        /// <summary>
        /// ParameterType starts at HP = 0, so an Effect whose type is never set reads as HP.
        /// </summary>
        [ProtoMember(5, Name = @"type")]
        public ParameterType type { get; set; }

        [ProtoMember(6, Name = @"multiply")]
        public bool multiply { get; set; }

        /// <summary>
        /// Tags starts as an empty list rather than null, so a message carrying no tags still
        /// yields a usable list.
        /// </summary>
        [ProtoMember(7, Name = @"Tags")]
        public List<string> Tags { get; set; } = new List<string>();

        // Member names as the client reads them (Program.Scripts.Domains.Equipment.Effect); numbers as the serializer writes them.
        [ProtoContract(Name = @"ParameterType")]
        public enum ParameterType
        {
            /// <summary>
            /// Each member keeps an explicit number from 0 to 13; a new member needs an unused
            /// number, and reordering these lines leaves every value unchanged.
            /// </summary>
            [ProtoEnum(Name = @"HP")] HP = 0,
            [ProtoEnum(Name = @"ATTACK")] ATTACK = 1,
            [ProtoEnum(Name = @"DEF")] DEF = 2,
            [ProtoEnum(Name = @"SPD")] SPD = 3,
            [ProtoEnum(Name = @"AGGRESSIVE")] AGGRESSIVE = 4,
            [ProtoEnum(Name = @"ADDITIONAL_STATUS_AFFECTION")] ADDITIONAL_STATUS_AFFECTION = 5,
            [ProtoEnum(Name = @"ADDITIONAL_STATUS_RESISTANCE")] ADDITIONAL_STATUS_RESISTANCE = 6,
            [ProtoEnum(Name = @"EVADE_RATE")] EVADE_RATE = 7,
            [ProtoEnum(Name = @"DEFENSE_RATE")] DEFENSE_RATE = 8,
            [ProtoEnum(Name = @"CRITICAL_ATTACK_RATE")] CRITICAL_ATTACK_RATE = 9,
            [ProtoEnum(Name = @"CRITICAL_DAMAGE_MULTIPLE")] CRITICAL_DAMAGE_MULTIPLE = 10,
            [ProtoEnum(Name = @"ADDITIONAL_ATTACK_RATE")] ADDITIONAL_ATTACK_RATE = 11,
            [ProtoEnum(Name = @"SURPRISE_ATTACK_RATE")] SURPRISE_ATTACK_RATE = 12,
            [ProtoEnum(Name = @"COUNTER_ATTACK_RATE")] COUNTER_ATTACK_RATE = 13
        }

        /// <summary>
        /// Holds fields read from the wire that this class does not declare, created on request by
        /// GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
