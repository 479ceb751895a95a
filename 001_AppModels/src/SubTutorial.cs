// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"SubTutorial")]
    public partial class SubTutorial : IExtensible
    {
        [ProtoMember(1, Name = @"gameUserID")]
        public uint gameUserID { get; set; }

        [ProtoMember(2, Name = @"sceneName")]
        public string sceneName { get; set; }

        [ProtoMember(3, Name = @"isAccessed")]
        public bool isAccessed { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
