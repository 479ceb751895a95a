// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"CommunicationMessage")]
    public partial class CommunicationMessage : IExtensible
    {
        [ProtoMember(1, Name = @"type")]
        public uint type { get; set; }

        [ProtoMember(2, Name = @"payload")]
        public byte[] payload { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
