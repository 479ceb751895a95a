/*
 * A request message carrying a single required name string as field 1, serialized by protobuf-net.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SearchUserParameter")]
    [global::System.Serializable]
    public class SearchUserParameter : IExtensible
    {
        /// <summary>
        /// Required, so it is written on every serialize. The class gives it no initial value, so
        /// it is null until set.
        /// </summary>
        private string _name;
        [ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
