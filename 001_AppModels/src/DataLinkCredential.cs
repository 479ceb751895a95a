// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"DataLinkCredential")]
    public partial class DataLinkCredential : IExtensible
    {
        [ProtoMember(1, Name = @"id")]
        public int id { get; set; }

        [ProtoMember(2, Name = @"token")]
        public string token { get; set; }

        [ProtoMember(3, Name = @"expireAt")]
        public uint expireAt { get; set; }

        [ProtoMember(4, Name = @"createdTime")]
        public uint createdTime { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
