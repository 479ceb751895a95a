// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"ShowCase")]
    public partial class ShowCase : IExtensible
    {
        [ProtoMember(1, Name = @"showCaseID")]
        public uint showCaseID { get; set; }

        [ProtoMember(2, Name = @"salesItems")]
        public List<SalesItem> salesItems { get; set; } = new List<SalesItem>();

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
