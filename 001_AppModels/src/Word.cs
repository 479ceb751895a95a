// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"Word")]
    public partial class Word : IExtensible
    {
        /// <summary>
        /// The numbers 1 to 9 are the keys read and written for these properties. The key, not the
        /// property name, identifies each value on the wire.
        /// </summary>
        [ProtoMember(1, Name = @"ID")]
        public uint ID { get; set; }

        [ProtoMember(2, Name = @"name")]
        public string name { get; set; }

        [ProtoMember(3, Name = @"yomi")]
        public string yomi { get; set; }

        [ProtoMember(4, Name = @"description")]
        public string description { get; set; }

        [ProtoMember(5, Name = @"releasedByScenarioID")]
        public uint releasedByScenarioID { get; set; }

        [ProtoMember(6, Name = @"releasedAt")]
        public uint releasedAt { get; set; }

        [ProtoMember(7, Name = @"seenAt")]
        public uint seenAt { get; set; }

        [ProtoMember(8, Name = @"imageResourceID")]
        public string imageResourceID { get; set; }

        /// <summary>
        /// Starts as an empty list so entries can be appended during a read and code can loop
        /// without a null check. A message with no voice entries leaves the list empty.
        /// </summary>
        [ProtoMember(9, Name = @"voiceResourceIDs")]
        public List<string> voiceResourceIDs { get; set; } = new List<string>();

        /// <summary>
        /// Stores fields this class does not declare, so they are kept on a round trip. The object
        /// is created only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
