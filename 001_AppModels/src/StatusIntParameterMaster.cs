// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"StatusIntParameterMaster")]
    public partial class StatusIntParameterMaster : IExtensible
    {
        [ProtoMember(1, Name = @"min")]
        public int min { get; set; }

        [ProtoMember(2, Name = @"maxTier1")]
        public int maxTier1 { get; set; }

        [ProtoMember(3, Name = @"maxTier2")]
        public int maxTier2 { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
