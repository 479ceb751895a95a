// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"TransferRate")]
    public partial class TransferRate : IExtensible
    {
        /// <summary>
        /// The numbers 1 to 6 are the keys these values carry on the wire. The serializer matches
        /// each value by its number, not by the property name, so changing a number breaks reading
        /// of existing messages.
        /// </summary>
        [ProtoMember(1, Name = @"transferRateID")]
        public uint transferRateID { get; set; }

        [ProtoMember(2, Name = @"fromRank")]
        public uint fromRank { get; set; }

        [ProtoMember(3, Name = @"toRank")]
        public uint toRank { get; set; }

        [ProtoMember(4, Name = @"baseConsumeEtherCount")]
        public uint baseConsumeEtherCount { get; set; }

        [ProtoMember(5, Name = @"baseConsumeGoldCount")]
        public uint baseConsumeGoldCount { get; set; }

        [ProtoMember(6, Name = @"baseRewardCount")]
        public uint baseRewardCount { get; set; }

        /// <summary>
        /// Holds any fields the serializer read but had no case for, so they can be written back
        /// out unchanged. GetExtensionObject creates it only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
