// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"SupportUsageResult")]
    public partial class SupportUsageResult : IExtensible
    {
        [ProtoMember(1, Name = @"count")]
        public int count { get; set; }

        [ProtoMember(2, Name = @"rewards")]
        public List<Reward> rewards { get; set; } = new List<Reward>();

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
