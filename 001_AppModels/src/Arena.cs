// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"Arena")]
    public partial class Arena : IExtensible
    {
        /// <summary>
        /// As with every scalar here, a missing field reads back as false or 0, the same as an
        /// explicit false or 0.
        /// </summary>
        [ProtoMember(1, Name = @"isInSession")]
        public bool isInSession { get; set; }

        /// <summary>
        /// Both counters are unsigned, so they can't go below 0; code that subtracts elapsed time
        /// from them must check first or the result wraps to a huge value.
        /// </summary>
        [ProtoMember(2, Name = @"arenaEndRemainSeconds")]
        public uint arenaEndRemainSeconds { get; set; }

        [ProtoMember(3, Name = @"nextArenaStartRemainSeconds")]
        public uint nextArenaStartRemainSeconds { get; set; }

        [ProtoMember(4, Name = @"prevArenaEndTime")]
        public uint prevArenaEndTime { get; set; }

        [ProtoMember(5, Name = @"nextArenaStartTime")]
        public uint nextArenaStartTime { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
