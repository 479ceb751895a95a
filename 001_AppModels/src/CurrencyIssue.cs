// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"CurrencyIssue")]
    public partial class CurrencyIssue : IExtensible
    {
        /// <summary>
        /// ID, price, amount, issuedAt and expiredAt are uint, so none can hold a negative value
        /// and each tops out at 4294967295.
        /// </summary>
        [ProtoMember(1, Name = @"ID")]
        public uint ID { get; set; }

        /// <summary>
        /// currencyMaster is a nested message and stays null unless tag 2 was read or the property
        /// was set.
        /// </summary>
        [ProtoMember(2, Name = @"currencyMaster")]
        public CurrencyMaster currencyMaster { get; set; }

        [ProtoMember(3, Name = @"price")]
        public uint price { get; set; }

        [ProtoMember(4, Name = @"amount")]
        public uint amount { get; set; }

        [ProtoMember(5, Name = @"paymentID")]
        public string paymentID { get; set; }

        [ProtoMember(6, Name = @"issuedAt")]
        public uint issuedAt { get; set; }

        [ProtoMember(7, Name = @"expiredAt")]
        public uint expiredAt { get; set; }

        /// <summary>
        /// Keeps fields whose tags this class does not declare; GetExtensionObject creates it only
        /// when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
