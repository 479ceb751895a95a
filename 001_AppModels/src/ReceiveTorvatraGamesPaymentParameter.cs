/*
 * Carries the single payment identifier string for a receive request under required protobuf tag
 * 1.
 */
using ProtoBuf;
using System;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"ReceiveTorvatraGamesPaymentParameter")]
    public  class ReceiveTorvatraGamesPaymentParameter : IExtensible
    {
        private string _paymentID;
        private IExtension extensionObject;
        /// <summary>
        /// Required, so an empty identifier is still written. Tag 1, not the property name, fixes
        /// its identity on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"paymentID", DataFormat = DataFormat.Default)]
        public string paymentID
        {
            get { return _paymentID; }
            set { _paymentID = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
