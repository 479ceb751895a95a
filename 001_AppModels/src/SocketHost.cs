// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"SocketHost")]
    public partial class SocketHost : IExtensible
    {
        [ProtoMember(1, Name = @"domain")]
        public string domain { get; set; }

        [ProtoMember(2, Name = @"port")]
        public string port { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
