// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"CurrencyWallet")]
    public partial class CurrencyWallet : IExtensible
    {
        [ProtoMember(1, Name = @"freeCurrency")]
        public FreeCurrency freeCurrency { get; set; }

        [ProtoMember(2, Name = @"currencies")]
        public List<Currency> currencies { get; set; } = new List<Currency>();

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
