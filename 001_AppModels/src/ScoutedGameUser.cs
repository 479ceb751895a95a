/*
 * Pairs an integer ID with a nested GameUser message for protobuf-net; both are required and
 * numbered 1 and 2.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"ScoutedGameUser")]
    [global::System.Serializable]
    public class ScoutedGameUser : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Encoded as a length-prefixed nested message under field 2. It stays null on a new
        /// instance until it is assigned or read.
        /// </summary>
        private GameUser _gameUser;
        [ProtoMember(2, IsRequired = true, Name=@"gameUser", DataFormat = DataFormat.Default)]
        public GameUser gameUser
        {
            get { return _gameUser; }
            set { _gameUser = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
