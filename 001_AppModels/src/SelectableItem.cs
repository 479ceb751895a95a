/*
 * Pairs a ListableItem with a count as a protobuf-net message; both members are required.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SelectableItem")]
    [global::System.Serializable]
    public class SelectableItem : IExtensible
    {
        /// <summary>
        /// Of type ListableItem and encoded as a length-prefixed nested message under field 1. It
        /// is null until assigned.
        /// </summary>
        private ListableItem _master;
        [ProtoMember(1, IsRequired = true, Name=@"master", DataFormat = DataFormat.Default)]
        public ListableItem master
        {
            get { return _master; }
            set { _master = value; }
        }
        /// <summary>
        /// An unsigned varint that is always written, including 0.
        /// </summary>
        private uint _count;
        [ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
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
