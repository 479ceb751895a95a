// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"AdmissionConsume")]
    public partial class AdmissionConsume : IExtensible
    {
        [ProtoMember(1, Name = @"type")]
        public string type { get; set; }

        [ProtoMember(2, Name = @"count")]
        public uint count { get; set; }

        [ProtoMember(3, Name = @"item")]
        public ListableItem item { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
