// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"ChatPersonalPostRequestParameter")]
    public partial class ChatPersonalPostRequestParameter : IExtensible
    {
        [ProtoMember(1, Name = @"chatPersonalRoomID")]
        public int chatPersonalRoomID { get; set; }

        [ProtoMember(2, Name = @"message")]
        public string message { get; set; }

        [ProtoMember(3, Name = @"stamp")]
        public int stamp { get; set; }

        [ProtoMember(4, Name = @"textID")]
        public string textID { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
