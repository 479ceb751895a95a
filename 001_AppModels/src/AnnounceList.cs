// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"AnnounceList")]
    public partial class AnnounceList : IExtensible
    {
        [ProtoMember(1, Name = @"announceInfo")]
        public List<AnnounceInfo> announceInfo { get; set; } = new List<AnnounceInfo>();

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
