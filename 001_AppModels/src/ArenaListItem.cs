// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"ArenaListItem")]
    public partial class ArenaListItem : IExtensible
    {
        [ProtoMember(1, Name = @"gameUser")]
        public GameUser gameUser { get; set; }

        [ProtoMember(2, Name = @"guild")]
        public Guild guild { get; set; }

        [ProtoMember(3, Name = @"rank")]
        public ArenaRank rank { get; set; }

        [ProtoMember(4, Name = @"isSelf")]
        public bool isSelf { get; set; }

        [ProtoMember(5, Name = @"rankingNumber")]
        public uint rankingNumber { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
