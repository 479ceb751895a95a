/*
 * Describes a guild icon as a protobuf-net message of five required fields, tags 1 to 5: a numeric
 * ID, an IconType, a resource id, a name and a new flag. The nested IconType enum supplies the
 * number written for iconType. Unknown fields are kept in the extension store across a round trip.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildIcon")]
    public partial class GuildIcon : global::ProtoBuf.IExtensible
    {
        public GuildIcon() {}
        
        private uint _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Holds 0 on a new GuildIcon, a value IconType gives no name to, until iconType is
        /// assigned.
        /// </summary>
        private IconType _iconType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"iconType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public IconType iconType
        {
            get { return _iconType; }
            set { _iconType = value; }
        }
        private string _resourceId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"resourceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string resourceId
        {
            get { return _resourceId; }
            set { _resourceId = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Required, so false is written as varint 0 instead of being left out.
        /// </summary>
        private bool _isNew;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
    /// <summary>
    /// Numbering starts at 1, not 0: Normal is written as varint 1 and Event as 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"IconType")]
        public enum IconType
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"Normal", Value=1)]
            Normal = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"Event", Value=2)]
            Event = 2
        }
        
    }
    
}
