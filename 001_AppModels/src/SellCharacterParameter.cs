/*
 * A request listing the ids of characters to sell, as a repeated int field 1 for protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SellCharacterParameter")]
    [global::System.Serializable]
    public class SellCharacterParameter : IExtensible
    {
        /// <summary>
        /// A repeated field written unpacked, one tag and one varint per id, so ids 5 and 7 give
        /// the bytes 08 05 08 07. A negative id would take ten bytes.
        /// </summary>
        private List<int> _havingCharacterIds = new List<int>();
        [ProtoMember(1, Name=@"havingCharacterIds", DataFormat = DataFormat.TwosComplement)]
        public List<int> havingCharacterIds
        {
            get { return _havingCharacterIds; }
            set { _havingCharacterIds = value; }
        }
  
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
