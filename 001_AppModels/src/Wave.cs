// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"Wave")]
    public partial class Wave : IExtensible
    {
        [ProtoMember(1, Name = @"step")]
        public int step { get; set; }

        /// <summary>
        /// party is the only nested message here. It is null until it is read or set, while the
        /// other five properties have scalar or string defaults.
        /// </summary>
        [ProtoMember(2, Name = @"party")]
        public BattleParty party { get; set; }

        [ProtoMember(3, Name = @"isBoss")]
        public bool isBoss { get; set; }

        [ProtoMember(4, Name = @"background")]
        public string background { get; set; }

        /// <summary>
        /// bgmID is carried as text even though it names an ID, unlike battleScenarioID, which is
        /// an unsigned number.
        /// </summary>
        [ProtoMember(5, Name = @"bgmID")]
        public string bgmID { get; set; }

        [ProtoMember(6, Name = @"battleScenarioID")]
        public uint battleScenarioID { get; set; }

        /// <summary>
        /// Holds unrecognised fields so they are written back unchanged. The object is created on
        /// demand when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
