// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"Achievement")]
    public partial class Achievement : IExtensible
    {
        /// <summary>
        /// Each field is identified on the wire by its tag number, not its Name, so changing a
        /// number breaks exchange with the server.
        /// </summary>
        [ProtoMember(1, Name = @"status")]
        public Status status { get; set; }

        [ProtoMember(2, Name = @"index")]
        public int index { get; set; }

        [ProtoMember(3, Name = @"description")]
        public string description { get; set; }

        [ProtoMember(4, Name = @"reward")]
        public Reward reward { get; set; }

        /// <summary>
        /// Locked is 0, the enum's default, so an Achievement whose status field is absent reads as
        /// Locked.
        /// </summary>
        [ProtoContract(Name = @"Status")]
        public enum Status
        {
            [ProtoEnum(Name = @"Locked")] Locked = 0,
            [ProtoEnum(Name = @"Unlocked")] Unlocked = 1,
            [ProtoEnum(Name = @"Completed")] Completed = 2
        }

        /// <summary>
        /// Keeps fields with undeclared tags so they survive a read and rewrite.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
