// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"TransferEtherParameter")]
    public partial class TransferEtherParameter : IExtensible
    {
        [ProtoMember(1, Name = @"fromEthers")]
        public List<TransferEtherItemParameter> fromEthers { get; set; } = new List<TransferEtherItemParameter>();

        [ProtoMember(2, Name = @"toEtherID")]
        public uint toEtherID { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
