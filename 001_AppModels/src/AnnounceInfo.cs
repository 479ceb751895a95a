// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"AnnounceInfo")]
    public partial class AnnounceInfo : IExtensible
    {
        [ProtoMember(1, Name = @"announceID")]
        public uint announceID { get; set; }

        [ProtoMember(2, Name = @"startDate")]
        public uint startDate { get; set; }

        [ProtoMember(3, Name = @"announceTitle")]
        public string announceTitle { get; set; }

        [ProtoMember(4, Name = @"isNew")]
        public bool isNew { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
