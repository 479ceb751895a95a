// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"CurrencyMaster")]
    public partial class CurrencyMaster : IExtensible
    {
        [ProtoMember(1, Name = @"platform")]
        public string platform { get; set; }

        [ProtoMember(2, Name = @"name")]
        public string name { get; set; }

        [ProtoMember(3, Name = @"description")]
        public string description { get; set; }

        [ProtoMember(4, Name = @"exiprationSeconds")]
        public uint exiprationSeconds { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
