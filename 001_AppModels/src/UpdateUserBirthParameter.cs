// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"UpdateUserBirthParameter")]
    public partial class UpdateUserBirthParameter : IExtensible
    {
        [ProtoMember(1, Name = @"year")]
        public uint year { get; set; }

        [ProtoMember(2, Name = @"month")]
        public uint month { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
