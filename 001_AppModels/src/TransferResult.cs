// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"TransferResult")]
    public partial class TransferResult : IExtensible
    {
        [ProtoMember(1, Name = @"etherID")]
        public uint etherID { get; set; }

        [ProtoMember(2, Name = @"count")]
        public uint count { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
