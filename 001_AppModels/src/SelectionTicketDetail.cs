/*
 * Ties the contents of a selection ticket to an optional present id for protobuf-net.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SelectionTicketDetail")]
    [global::System.Serializable]
    public class SelectionTicketDetail : IExtensible
    {
        /// <summary>
        /// Zero is the default and is not sent, so a detail with no present id decodes with
        /// presentID 0.
        /// </summary>
        private uint _presentID = default(uint);
        [ProtoMember(1, IsRequired = false, Name=@"presentID", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint presentID
        {
            get { return _presentID; }
            set { _presentID = value; }
        }
        /// <summary>
        /// A required nested message. A new instance leaves it null, unlike the lists inside
        /// SelectionTicketContents, which start empty.
        /// </summary>
        private App.Models.SelectionTicketContents _contents;
        [ProtoMember(2, IsRequired = true, Name=@"contents", DataFormat = DataFormat.Default)]
        public App.Models.SelectionTicketContents contents
        {
            get { return _contents; }
            set { _contents = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
