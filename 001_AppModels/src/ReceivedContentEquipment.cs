/*
 * Describes a received equipment entry as a protobuf-net message: a numeric id, count and grade, a
 * name and a resource id string, and three Effect values for main, sub and random. All eight
 * members are required fields with tags 1 to 8. The ints go out as varints and the Effect members
 * as nested messages.
 */
using ProtoBuf;
using System;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"ReceivedContentEquipment")]
    public  class ReceivedContentEquipment : IExtensible
    {
        private int _id;
        private string _name;
        private int _count;
        private int _grade;
        /// <summary>
        /// main, sub and random share the Effect type and differ only in their tags 5, 6 and 7, so
        /// swapping two of those tags would swap the slots on the wire without any compile error.
        /// </summary>
        private Effect _main;
        private Effect _sub;
        private Effect _random;
        private string _resourceId;
        private IExtension extensionObject;
        /// <summary>
        /// Tag numbers identify each field on the wire, not member names or declaration order;
        /// renumbering or reusing a tag breaks compatibility with data already encoded.
        /// </summary>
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
        [ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"grade", DataFormat = DataFormat.TwosComplement)]
        public int grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"main", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Effect main
        {
            get { return _main; }
            set { _main = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"sub", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Effect sub
        {
            get { return _sub; }
            set { _sub = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"random", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Effect random
        {
            get { return _random; }
            set { _random = value; }
        }
        [ProtoMember(8, IsRequired = true, Name=@"resourceId", DataFormat = DataFormat.Default)]
        public string resourceId
        {
            get { return _resourceId; }
            set { _resourceId = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
