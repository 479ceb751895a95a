// A message exchanged with the game's server. Its fields and numbers are the ones ProtoSerializer reads and writes.

using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name = @"UnitEquipment")]
    public partial class UnitEquipment : IExtensible
    {
        [ProtoMember(1, Name = @"site")]
        public string site { get; set; }

        [ProtoMember(2, Name = @"equipmentID")]
        public uint equipmentID { get; set; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
