// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"ConfirmGooglePlayPaymentParameter")]
    public partial class ConfirmGooglePlayPaymentParameter : IExtensible
    {
        [ProtoMember(1, Name = @"salesItemID")]
        public int salesItemID { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
