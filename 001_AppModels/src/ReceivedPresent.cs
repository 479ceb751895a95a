/*
 * Describes one received present as a protobuf-net message: a required type, optional content
 * slots for a character, equipment or item, and an optional present ID. The nested
 * ReceivedPresentType enum gives the type its wire values 0 to 3. The class does not link the type
 * value to which slot is set, so a reader that picks a slot by type gets null if that slot was not
 * sent.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"ReceivedPresent")]
    public  class ReceivedPresent : IExtensible
    {
        private ReceivedContentCharacter _character = null;
        private ReceivedContentEquipment _equipment = null;
        private ReceivedContentItem _item = null;
        /// <summary>
        /// presentID defaults to 0 both here and in DefaultValue, so an ID of 0 is left off the
        /// wire, and a missing tag 5 reads back as 0.
        /// </summary>
        private uint _presentID = (uint)0;
        private ReceivedPresent.ReceivedPresentType _type;
        private IExtension extensionObject;
        /// <summary>
        /// Required, so the type is written even for Item, whose value 0 would otherwise be treated
        /// as a default.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public ReceivedPresent.ReceivedPresentType type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"character", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ReceivedContentCharacter character
        {
            get { return _character; }
            set { _character = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ReceivedContentEquipment equipment
        {
            get { return _equipment; }
            set { _equipment = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ReceivedContentItem item
        {
            get { return _item; }
            set { _item = value; }
        }
        [ProtoMember(5, IsRequired = false, Name=@"presentID", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
        public uint presentID
        {
            get { return _presentID; }
            set { _presentID = value; }
        }
        /// <summary>
        /// The ProtoEnum values are the numbers carried on the wire. Renaming a member keeps old
        /// data readable, but changing a Value changes which type old data decodes to.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ReceivedPresentType")]
        public enum ReceivedPresentType
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"Item", Value=0)]
            Item = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"Equipment", Value=1)]
            Equipment = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"Character", Value=2)]
            Character = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SummonTicketItem", Value=3)]
            SummonTicketItem = 3
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
