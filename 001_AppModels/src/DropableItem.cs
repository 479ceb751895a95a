// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"DropableItem")]
    public partial class DropableItem : IExtensible
    {
        [ProtoMember(1, Name = @"type")]
        public string type { get; set; }

        [ProtoMember(2, Name = @"id")]
        public int id { get; set; }

        [ProtoMember(3, Name = @"count")]
        public int count { get; set; }

        [ProtoMember(4, Name = @"dropRate")]
        public float dropRate { get; set; }

        [ProtoMember(5, Name = @"rarity")]
        public string rarity { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
