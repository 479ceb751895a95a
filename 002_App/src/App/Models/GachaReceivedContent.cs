/*
 * Holds one entry of what a gacha draw handed out, as a protobuf-net message: a required flag
 * saying whether the entry was newly acquired, plus optional nested messages for equipment, an
 * item, a unit, a new character and a new episode. Each optional slot starts null and carries a
 * null default, so it is left out of the output while null. ProtoSerializer in this document
 * writes and reads these members by the same field numbers, 1 to 6. Any field numbers it does not
 * know are kept in the extension object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace App.Models
{
    [Serializable, ProtoContract(Name=@"GachaReceivedContent")]
    public partial class GachaReceivedContent : IExtensible
    {
        /// <summary>
        /// Field 1 is required, so it is written even when false.
        /// </summary>
        private bool _isNewlyAcquired;
        [ProtoMember(1, IsRequired = true, Name=@"isNewlyAcquired", DataFormat = DataFormat.Default)]
        public bool isNewlyAcquired
        {
            get { return _isNewlyAcquired; }
            set { _isNewlyAcquired = value; }
        }
        private App.Models.Equipment _havingEquipment = null;
        [ProtoMember(2, IsRequired = false, Name=@"havingEquipment", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public App.Models.Equipment havingEquipment
        {
            get { return _havingEquipment; }
            set { _havingEquipment = value; }
        }
        private App.Models.ListableHavingItem _havingItem = null;
        [ProtoMember(3, IsRequired = false, Name=@"havingItem", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public App.Models.ListableHavingItem havingItem
        {
            get { return _havingItem; }
            set { _havingItem = value; }
        }
        private App.Models.ListableUnit _havingUnit = null;
        [ProtoMember(4, IsRequired = false, Name=@"havingUnit", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public App.Models.ListableUnit havingUnit
        {
            get { return _havingUnit; }
            set { _havingUnit = value; }
        }
        private App.Models.NewCharacter _newCharacter = null;
        [ProtoMember(5, IsRequired = false, Name=@"newCharacter", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public App.Models.NewCharacter newCharacter
        {
            get { return _newCharacter; }
            set { _newCharacter = value; }
        }
        private App.Models.NewEpisode _newEpisode = null;
        [ProtoMember(6, IsRequired = false, Name=@"newEpisode", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public App.Models.NewEpisode newEpisode
        {
            get { return _newEpisode; }
            set { _newEpisode = value; }
        }
        /// <summary>
        /// Holds unknown fields met while reading so they can be written back out;
        /// Extensible.GetExtensionObject creates it only when asked with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
