/*
 * Pairs an integer ID with a nested ListableGuild for protobuf-net, in the same shape as
 * ScoutedGameUser but for guilds.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"ScoutedGuild")]
    [global::System.Serializable]
    public class ScoutedGuild : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// A length-prefixed nested message under field 2. It is null until set or decoded.
        /// </summary>
        private ListableGuild _listableGuild;
        [ProtoMember(2, IsRequired = true, Name=@"listableGuild", DataFormat = DataFormat.Default)]
        public ListableGuild listableGuild
        {
            get { return _listableGuild; }
            set { _listableGuild = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
