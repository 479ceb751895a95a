/*
 * Lists the present IDs for a receive request as a repeated protobuf-net field under tag 1, with
 * each ID written as a varint.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"ReceivePresentParameter")]
    public  class ReceivePresentParameter : IExtensible
    {
        /// <summary>
        /// Created up front and exposed without a setter, so deserialisation appends to this list
        /// and callers fill it with Add.
        /// </summary>
        private readonly List<int> _presentIds = new List<int>();
        private IExtension extensionObject;
        [ProtoMember(1, Name=@"presentIds", DataFormat = DataFormat.TwosComplement)]
        public List<int> presentIds
        {
            get { return _presentIds; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
