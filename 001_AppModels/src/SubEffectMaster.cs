// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"SubEffectMaster")]
    public partial class SubEffectMaster : IExtensible
    {
        [ProtoMember(1, Name = @"ID")]
        public uint ID { get; set; }

        [ProtoMember(2, Name = @"name")]
        public string name { get; set; }

        [ProtoMember(3, Name = @"type")]
        public string type { get; set; }

        [ProtoMember(4, Name = @"isRaiseRatio")]
        public bool isRaiseRatio { get; set; }

        [ProtoMember(5, Name = @"value")]
        public uint value { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
