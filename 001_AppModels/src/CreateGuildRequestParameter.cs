// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"CreateGuildRequestParameter")]
    public partial class CreateGuildRequestParameter : IExtensible
    {
        [ProtoMember(1, Name = @"name")]
        public string name { get; set; }

        [ProtoMember(2, Name = @"textID")]
        public string textID { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
