/*
 * Identifies one selectable thing by a kind and an id: type says whether id refers to an item, an
 * equipment or a unit. Both members are required protobuf-net fields, so both are always sent.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SelectableItemParameter")]
    [global::System.Serializable]
    public class SelectableItemParameter : IExtensible
    {
        /// <summary>
        /// A new instance holds Item (0) until set. Because the field is required, that 0 is sent
        /// as is.
        /// </summary>
        private App.Models.SelectableItemParameter.Type _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public App.Models.SelectableItemParameter.Type type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Read together with type, since the class carries no other hint of what the number refers
        /// to.
        /// </summary>
        private uint _id;
        [ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Nested inside the class, so other code refers to it as SelectableItemParameter.Type. The
        /// wire carries the values 0 to 2.
        /// </summary>
        [ProtoContract(Name=@"Type")]
        public enum Type
        {
            
            [ProtoEnum(Name=@"Item", Value=0)]
            Item = 0,
            
            [ProtoEnum(Name=@"Equipment", Value=1)]
            Equipment = 1,
            
            [ProtoEnum(Name=@"Unit", Value=2)]
            Unit = 2
        }

    }
}
