// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"EndBattleParameter")]
    public partial class EndBattleParameter : IExtensible
    {
        /// <summary>
        /// battleResult travels as free text rather than an enum, so its values are not limited by
        /// this class.
        /// </summary>
        [ProtoMember(1, Name = @"battleResult")]
        public string battleResult { get; set; }

        /// <summary>
        /// dropItemList starts empty, so a message with no drops still has a non-null list.
        /// </summary>
        [ProtoMember(2, Name = @"dropItemList")]
        public List<DropItem> dropItemList { get; set; } = new List<DropItem>();

        [ProtoMember(3, Name = @"battleStatistics")]
        public BattleStatistics battleStatistics { get; set; }

        [ProtoMember(4, Name = @"partyID")]
        public uint partyID { get; set; }

        /// <summary>
        /// acquiredDropGolds is a signed int while partyID is a uint, so only the gold count can
        /// carry a negative value.
        /// </summary>
        [ProtoMember(5, Name = @"acquiredDropGolds")]
        public int acquiredDropGolds { get; set; }

        [ProtoMember(6, Name = @"clearWithSupportUser")]
        public bool clearWithSupportUser { get; set; }

        /// <summary>
        /// Keeps fields whose tags this class does not declare, created on request by
        /// GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
