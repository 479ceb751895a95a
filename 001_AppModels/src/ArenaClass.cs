// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"ArenaClass")]
    public partial class ArenaClass : IExtensible
    {
        [ProtoMember(1, Name = @"classID")]
        public uint classID { get; set; }

        [ProtoMember(2, Name = @"className")]
        public string className { get; set; }

        /// <summary>
        /// Here Reward binds to the nested ArenaClass.Reward below, not to any Reward type in
        /// App.Models, because C# resolves a nested type name first.
        /// </summary>
        [ProtoMember(3, Name = @"reward")]
        public Reward reward { get; set; }

        [ProtoContract(Name = @"Reward")]
        public partial class Reward : IExtensible
        {
            /// <summary>
            /// The two amounts are separate unsigned counts; either one left out of the message
            /// reads as 0.
            /// </summary>
            [ProtoMember(1, Name = @"virtualCurrencyAmount")]
            public uint virtualCurrencyAmount { get; set; }

            [ProtoMember(2, Name = @"subCurrencyAmount")]
            public uint subCurrencyAmount { get; set; }

            /// <summary>
            /// The nested class keeps its own unknown-field store, separate from the outer
            /// ArenaClass one, so each level round-trips its own unrecognized tags.
            /// </summary>
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
