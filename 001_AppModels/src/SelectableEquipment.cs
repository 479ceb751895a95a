/*
 * Pairs an EquipmentMaster with a level and a count for protobuf-net. All three members are
 * required, numbered 1 to 3.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SelectableEquipment")]
    [global::System.Serializable]
    public class SelectableEquipment : IExtensible
    {
        /// <summary>
        /// A nested message under field 1, null on a new instance.
        /// </summary>
        private EquipmentMaster _master;
        [ProtoMember(1, IsRequired = true, Name=@"master", DataFormat = DataFormat.Default)]
        public EquipmentMaster master
        {
            get { return _master; }
            set { _master = value; }
        }
        /// <summary>
        /// An unsigned varint. Level 1 is encoded as the tag byte 0x10 (field 2, wire type 0)
        /// followed by 0x01.
        /// </summary>
        private uint _level;
        [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Required, so a count of 0 is still written rather than skipped.
        /// </summary>
        private uint _count;
        [ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public uint count
        {
            get { return _count; }
            set { _count = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
