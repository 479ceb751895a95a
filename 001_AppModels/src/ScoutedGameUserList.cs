/*
 * Wraps a repeated list of ScoutedGameUser messages as field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"ScoutedGameUserList")]
    [global::System.Serializable]
    public class ScoutedGameUserList : IExtensible
    {
        /// <summary>
        /// Readonly with only a getter, so callers fill this same list instance, and on read each
        /// decoded element is added to it. An empty list writes no bytes.
        /// </summary>
        private readonly List<App.Models.ScoutedGameUser> _scoutedGameUser = new List<App.Models.ScoutedGameUser>();
        [ProtoMember(1, Name=@"scoutedGameUser", DataFormat = DataFormat.Default)]
        public List<App.Models.ScoutedGameUser> scoutedGameUser
        {
            get { return _scoutedGameUser; }
        }
  
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
