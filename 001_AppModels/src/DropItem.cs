// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"DropItem")]
    public partial class DropItem : IExtensible
    {
        [ProtoMember(1, Name = @"type")]
        public string type { get; set; }

        [ProtoMember(2, Name = @"id")]
        public int id { get; set; }

        [ProtoMember(3, Name = @"count")]
        public int count { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
