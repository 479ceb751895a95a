// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"Token")]
    public partial class Token : IExtensible
    {
        [ProtoMember(1, Name = @"access_token")]
        public string access_token { get; set; }

        [ProtoMember(2, Name = @"expire_in")]
        public int expire_in { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
