/*
 * Describes one item on sale as a protobuf-net message. It holds an ID, a kind, a name, a
 * description, a count and a bonus count, repeated pricing and badge lists, and optional payloads
 * for a character, equipment, listable item or currency. The nested ItemType and TransferType
 * enums give the kind and the transfer mode their wire values. Tags do not follow declaration
 * order; for example, name and description use 16 and 17. The lists are filled in place, and
 * optional members stay null, 0 or "" unless their tags arrive.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"SalesItem")]
    public  class SalesItem : IExtensible
    {
        /// <summary>
        /// Pricing is a list, so one sale item may carry several pricings. The list has no setter,
        /// and deserialisation appends to it.
        /// </summary>
        private readonly List<Pricing> _pricing = new List<Pricing>();
        private readonly List<Badge> _badges = new List<Badge>();
        /// <summary>
        /// Four optional payload slots. The class does not tie them to type, so any mix of them, or
        /// none, may be set.
        /// </summary>
        private Character _character = null;
        private EquipmentMaster _equipment = null;
        private ListableItem _item = null;
        private CurrencyMaster _currency = null;
        private SalesLimit _salesLimit = null;
        private uint _salesItemID;
        private SalesItem.ItemType _type;
        private string _name;
        private string _description;
        private uint _count;
        private uint _bonusCount;
        private SalesItem.TransferType _transferType;
        private uint _expireAt = (uint)0;
        /// <summary>
        /// The payment strings start as "", the same value as their DefaultValue, so an empty
        /// string is not written and a missing tag reads back as "" rather than null.
        /// </summary>
        private string _paymentItemID = "";
        private string _paymentItemImgUrl = "";
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"salesItemID", DataFormat = DataFormat.TwosComplement)]
        public uint salesItemID
        {
            get { return _salesItemID; }
            set { _salesItemID = value; }
        }
        /// <summary>
        /// A required varint holding an ItemType value. Because it is required, CURRENCY (0) is
        /// still written.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public SalesItem.ItemType type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Declared here but numbered 16. protobuf-net encodes members in tag order, so name and
        /// description come last on the wire.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(17, IsRequired = true, Name=@"description", DataFormat = DataFormat.Default)]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"character", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public Character character
        {
            get { return _character; }
            set { _character = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equipment", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public EquipmentMaster equipment
        {
            get { return _equipment; }
            set { _equipment = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public ListableItem item
        {
            get { return _item; }
            set { _item = value; }
        }
        /// <summary>
        /// By number, tag 13 sits between bonusCount (12) and paymentItemID (14), although it is
        /// declared with the other payloads.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"currency", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public CurrencyMaster currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
        [ProtoMember(6, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public uint count
        {
            get { return _count; }
            set { _count = value; }
        }
        /// <summary>
        /// bonusCount is a required unsigned field separate from count. The class does not add
        /// them, so for a count of 10 and a bonusCount of 2, any total of 12 is worked out by
        /// callers.
        /// </summary>
        [ProtoMember(12, IsRequired = true, Name=@"bonusCount", DataFormat = DataFormat.TwosComplement)]
        public uint bonusCount
        {
            get { return _bonusCount; }
            set { _bonusCount = value; }
        }
        [ProtoMember(7, Name=@"pricing", DataFormat = DataFormat.Default)]
        public List<Pricing> pricing
        {
            get { return _pricing; }
        }
  
        /// <summary>
        /// Null unless a limit is sent; a null limit is left out when encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"salesLimit", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public SalesLimit salesLimit
        {
            get { return _salesLimit; }
            set { _salesLimit = value; }
        }
        [ProtoMember(9, IsRequired = true, Name=@"transferType", DataFormat = DataFormat.TwosComplement)]
        public SalesItem.TransferType transferType
        {
            get { return _transferType; }
            set { _transferType = value; }
        }
        /// <summary>
        /// An expireAt of 0 equals the default and is not encoded, so a reader cannot tell 0 apart
        /// from a missing value.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name=@"expireAt", DataFormat = DataFormat.TwosComplement), DefaultValue((uint)0)]
        public uint expireAt
        {
            get { return _expireAt; }
            set { _expireAt = value; }
        }
        [ProtoMember(11, Name=@"badges", DataFormat = DataFormat.Default)]
        public List<Badge> badges
        {
            get { return _badges; }
        }
  
        [ProtoMember(14, IsRequired = false, Name=@"paymentItemID", DataFormat = DataFormat.Default), DefaultValue("")]
        public string paymentItemID
        {
            get { return _paymentItemID; }
            set { _paymentItemID = value; }
        }
        [ProtoMember(15, IsRequired = false, Name=@"paymentItemImgUrl", DataFormat = DataFormat.Default), DefaultValue("")]
        public string paymentItemImgUrl
        {
            get { return _paymentItemImgUrl; }
            set { _paymentItemImgUrl = value; }
        }
        /// <summary>
        /// The wire values of the sale kind. Changing a Value changes how messages that are already
        /// encoded decode.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ItemType")]
        public enum ItemType
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"CURRENCY", Value=0)]
            CURRENCY = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"CHARACTER", Value=1)]
            CHARACTER = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"EQUIPMENT", Value=2)]
            EQUIPMENT = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"ITEM", Value=3)]
            ITEM = 3
        }
  
        /// <summary>
        /// The wire values of the transfer mode. DEFAULT is 0, and because transferType is required
        /// it is still encoded.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"TransferType")]
        public enum TransferType
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"DEFAULT", Value=0)]
            DEFAULT = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"PRESENT_BOX", Value=1)]
            PRESENT_BOX = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"DIRECT", Value=2)]
            DIRECT = 2
        }
  
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
