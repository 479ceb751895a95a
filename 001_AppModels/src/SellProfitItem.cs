/*
 * A profit entry made of two required strings, type and attributes, serialized by protobuf-net as
 * fields 1 and 2.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SellProfitItem")]
    [global::System.Serializable]
    public class SellProfitItem : IExtensible
    {
        private string _type;
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.Default)]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Both strings travel as length-prefixed UTF-8. The class does not parse them, so any
        /// structure inside attributes is up to the code that reads it.
        /// </summary>
        private string _attributes;
        [ProtoMember(2, IsRequired = true, Name=@"attributes", DataFormat = DataFormat.Default)]
        public string attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
