// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"Currency")]
    public partial class Currency : IExtensible
    {
        [ProtoMember(1, Name = @"currencyIssue")]
        public CurrencyIssue currencyIssue { get; set; }

        [ProtoMember(2, Name = @"remainAmount")]
        public uint remainAmount { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
