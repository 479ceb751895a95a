// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"ShopBuyResult")]
    public partial class ShopBuyResult : IExtensible
    {
        [ProtoMember(2, Name = @"error")]
        public Error error { get; set; }

        [ProtoMember(3, Name = @"isSuccess")]
        public bool isSuccess { get; set; }

        [ProtoMember(4, Name = @"salesItem")]
        public SalesItem salesItem { get; set; }

        [ProtoMember(5, Name = @"content")]
        public BoughtContent content { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
