/*
 * Carries one scenario entry as a protobuf-net message: an identifier, an index, a title, two
 * flags and an optional section title, numbered 1 through 6. The class holds no logic; the
 * ProtoMember attributes alone drive serialization.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"Scenario")]
    [global::System.Serializable]
    public class Scenario : IExtensible
    {
        private int _id;
        /// <summary>
        /// Written as a plain varint. With TwosComplement a negative id takes ten bytes on the
        /// wire, while a small non-negative one takes one.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _index;
        [ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private string _title;
        [ProtoMember(3, IsRequired = true, Name=@"title", DataFormat = DataFormat.Default)]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private bool _isOpen;
        /// <summary>
        /// Required booleans are always written, even when false, each as a varint of 0 or 1.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"isOpen", DataFormat = DataFormat.Default)]
        public bool isOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }
        private bool _hasViewed;
        [ProtoMember(5, IsRequired = true, Name=@"hasViewed", DataFormat = DataFormat.Default)]
        public bool hasViewed
        {
            get { return _hasViewed; }
            set { _hasViewed = value; }
        }
        /// <summary>
        /// Starts as the empty string and is optional with an empty default. An empty section title
        /// is not sent, and a missing one reads back as empty rather than null.
        /// </summary>
        private string _sectionTitle = "";
        [ProtoMember(6, IsRequired = false, Name=@"sectionTitle", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sectionTitle
        {
            get { return _sectionTitle; }
            set { _sectionTitle = value; }
        }

        /// <summary>
        /// Holds any fields found on the wire that this class does not declare, so they survive a
        /// read followed by a write. GetExtensionObject creates the holder only when
        /// createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
