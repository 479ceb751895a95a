/*
 * Pairs a reward type with an attributes value, both plain required strings under tags 1 and 2.
 */
using ProtoBuf;
using System;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"Reward")]
    public  class Reward : IExtensible
    {
        private string _type;
        /// <summary>
        /// attributes is held as one opaque string; this class does not parse it into separate
        /// fields.
        /// </summary>
        private string _attributes;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.Default)]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"attributes", DataFormat = DataFormat.Default)]
        public string attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
