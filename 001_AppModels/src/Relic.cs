/*
 * Holds a name, a type and a description, each a required string under tags 1 to 3 of a
 * protobuf-net message.
 */
using ProtoBuf;
using System;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"Relic")]
    public  class Relic : IExtensible
    {
        private string _name;
        /// <summary>
        /// type is a free string rather than an enum, so this class passes on whatever value the
        /// sender chooses without checking it.
        /// </summary>
        private string _type;
        private string _description;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.Default)]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"description", DataFormat = DataFormat.Default)]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
