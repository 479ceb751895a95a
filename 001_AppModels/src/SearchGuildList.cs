/*
 * Wraps a repeated list of SearchGuild messages as field 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SearchGuildList")]
    [global::System.Serializable]
    public class SearchGuildList : IExtensible
    {
        /// <summary>
        /// Getter-only and readonly. Deserialization adds each decoded SearchGuild to this existing
        /// instance.
        /// </summary>
        private readonly List<App.Models.SearchGuild> _searchGuild = new List<App.Models.SearchGuild>();
        [ProtoMember(1, Name=@"searchGuild", DataFormat = DataFormat.Default)]
        public List<App.Models.SearchGuild> searchGuild
        {
            get { return _searchGuild; }
        }
  
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
