// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"SideScenario")]
    public partial class SideScenario : IExtensible
    {
        [ProtoMember(1, Name = @"scenarios")]
        public List<Scenario> scenarios { get; set; } = new List<Scenario>();

        [ProtoMember(2, Name = @"id")]
        public int id { get; set; }

        [ProtoMember(3, Name = @"title")]
        public string title { get; set; }

        [ProtoMember(4, Name = @"publishDate")]
        public uint publishDate { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
