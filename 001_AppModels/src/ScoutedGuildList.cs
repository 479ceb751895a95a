/*
 * Wraps a repeated list of ScoutedGuild messages as field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"ScoutedGuildList")]
    [global::System.Serializable]
    public class ScoutedGuildList : IExtensible
    {
        /// <summary>
        /// Only a getter is exposed, so the list instance is fixed. Decoding adds entries to it,
        /// and an empty list sends nothing.
        /// </summary>
        private readonly List<App.Models.ScoutedGuild> _scoutedGuild = new List<App.Models.ScoutedGuild>();
        [ProtoMember(1, Name=@"scoutedGuild", DataFormat = DataFormat.Default)]
        public List<App.Models.ScoutedGuild> scoutedGuild
        {
            get { return _scoutedGuild; }
        }
  
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
