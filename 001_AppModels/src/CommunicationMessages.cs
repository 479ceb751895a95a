// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"CommunicationMessages")]
    public partial class CommunicationMessages : IExtensible
    {
        [ProtoMember(1, Name = @"messages")]
        public List<CommunicationMessage> messages { get; set; } = new List<CommunicationMessage>();

        [ProtoMember(2, Name = @"count")]
        public int count { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
