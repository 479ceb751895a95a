// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"Advertising")]
    public partial class Advertising : IExtensible
    {
        [ProtoMember(1, Name = @"advertisingID")]
        public uint advertisingID { get; set; }

        [ProtoMember(2, Name = @"image")]
        public string image { get; set; }

        [ProtoMember(3, Name = @"showCaseID")]
        public uint showCaseID { get; set; }

        [ProtoMember(4, Name = @"tabID")]
        public uint tabID { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
