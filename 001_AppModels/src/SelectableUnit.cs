/*
 * Describes a unit offered for selection: a ListableCharacter plus level, breakLimit and count as
 * unsigned varints. Every member is required, so each one is written even when zero, under field
 * numbers 1 to 4.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SelectableUnit")]
    [global::System.Serializable]
    public class SelectableUnit : IExtensible
    {
        /// <summary>
        /// A nested message of type ListableCharacter, written length-prefixed under field 1. It is
        /// null on a new instance.
        /// </summary>
        private ListableCharacter _master;
        [ProtoMember(1, IsRequired = true, Name=@"master", DataFormat = DataFormat.Default)]
        public ListableCharacter master
        {
            get { return _master; }
            set { _master = value; }
        }
        private uint _level;
        [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Tag byte 0x18 (field 3, varint), then the value; a breakLimit of 0 still appears as 18
        /// 00.
        /// </summary>
        private uint _breakLimit;
        [ProtoMember(3, IsRequired = true, Name=@"breakLimit", DataFormat = DataFormat.TwosComplement)]
        public uint breakLimit
        {
            get { return _breakLimit; }
            set { _breakLimit = value; }
        }
        /// <summary>
        /// Field 4, and likewise always present even when 0.
        /// </summary>
        private uint _count;
        [ProtoMember(4, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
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
