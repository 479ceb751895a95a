// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"Tutorial")]
    public partial class Tutorial : IExtensible
    {
        [ProtoMember(2, Name = @"gameUserID")]
        public uint gameUserID { get; set; }

        [ProtoMember(3, Name = @"progress")]
        public string progress { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
