/*
 * Names the game user to scout by ID, sent as a required varint under tag 1.
 */
using ProtoBuf;
using System;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"RequestScoutParameter")]
    public  class RequestScoutParameter : IExtensible
    {
        /// <summary>
        /// A signed int, so the format accepts negative IDs, though each one takes ten bytes as a
        /// varint.
        /// </summary>
        private int _gameUserID;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"gameUserID", DataFormat = DataFormat.TwosComplement)]
        public int gameUserID
        {
            get { return _gameUserID; }
            set { _gameUserID = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
