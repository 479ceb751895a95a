// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"CreateGuildResult")]
    public partial class CreateGuildResult : IExtensible
    {
        [ProtoMember(1, Name = @"isSuccess")]
        public bool isSuccess { get; set; }

        [ProtoMember(2, Name = @"error")]
        public Error error { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
