// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"UserCreateParameter")]
    public partial class UserCreateParameter : IExtensible
    {
        [ProtoMember(1, Name = @"type")]
        public string type { get; set; }

        [ProtoMember(3, Name = @"password")]
        public string password { get; set; }

        [ProtoMember(4, Name = @"name")]
        public string name { get; set; }

        [ProtoMember(5, Name = @"textID")]
        public string textID { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
