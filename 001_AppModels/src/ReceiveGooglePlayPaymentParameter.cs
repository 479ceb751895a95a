/*
 * Carries a purchaseData string and a signature string as a protobuf-net message. Both use
 * required tags 1 and 2, so each is written even when it is empty.
 */
using ProtoBuf;
using System;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"ReceiveGooglePlayPaymentParameter")]
    public  class ReceiveGooglePlayPaymentParameter : IExtensible
    {
        private string _purchaseData;
        private string _signature;
        /// <summary>
        /// Holds any incoming fields whose tags this class does not declare, so they survive a
        /// read-then-write round trip; GetExtensionObject creates it only when asked to.
        /// </summary>
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"purchaseData", DataFormat = DataFormat.Default)]
        public string purchaseData
        {
            get { return _purchaseData; }
            set { _purchaseData = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"signature", DataFormat = DataFormat.Default)]
        public string signature
        {
            get { return _signature; }
            set { _signature = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
