// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"AP")]
    public partial class AP : IExtensible
    {
        [ProtoMember(1, Name = @"ap")]
        public uint ap { get; set; }

        [ProtoMember(2, Name = @"maxAp")]
        public uint maxAp { get; set; }

        [ProtoMember(3, Name = @"recoverSeconds")]
        public uint recoverSeconds { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
