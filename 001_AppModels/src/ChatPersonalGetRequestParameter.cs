// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"ChatPersonalGetRequestParameter")]
    public partial class ChatPersonalGetRequestParameter : IExtensible
    {
        [ProtoMember(1, Name = @"offsetID")]
        public int offsetID { get; set; }

        [ProtoMember(2, Name = @"chatPersonalRoomID")]
        public int chatPersonalRoomID { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
