/*
 * Describes a received item entry as a protobuf-net message: id, count, name, resource id and
 * description are all required, plus an optional unsigned rarity. Rarity is the only member with a
 * default, so it alone may be missing from an encoded message.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"ReceivedContentItem")]
    public  class ReceivedContentItem : IExtensible
    {
        private int _id;
        private string _name;
        private int _count;
        private string _resourceId;
        private string _description;
        /// <summary>
        /// Zero here mirrors DefaultValue((uint)0) on rarity. A rarity of 0 is not written, and a
        /// message without tag 6 reads back as 0, so zero and absent look the same.
        /// </summary>
        private uint _rarity = (uint)0;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// count is a signed int written as a varint; nothing in this class keeps it positive.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"resourceId", DataFormat = DataFormat.Default)]
        public string resourceId
        {
            get { return _resourceId; }
            set { _resourceId = value; }
        }
        [ProtoMember(5, IsRequired = true, Name=@"description", DataFormat = DataFormat.Default)]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        [ProtoMember(6, IsRequired = false, Name=@"rarity", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
        public uint rarity
        {
            get { return _rarity; }
            set { _rarity = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
