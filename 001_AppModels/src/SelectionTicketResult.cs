/*
 * Returns the outcome of using a selection ticket: a success flag, an optional error and the
 * resulting equipment, unit or item holding, plus any newly gained character or newly opened
 * episode. Only isSuccess is required. The other six members start null and go on the wire only
 * when assigned, so a reader tells which were sent by checking which are non-null. The class
 * itself enforces no combination of them.
 */
using System;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SelectionTicketResult")]
    [global::System.Serializable]
    public class SelectionTicketResult : IExtensible
    {
        /// <summary>
        /// Always written, even when false, so it is the one field a reader can count on finding.
        /// </summary>
        private bool _isSuccess;
        [ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        /// <summary>
        /// Null unless the sender set field 2; nothing here ties its presence to isSuccess.
        /// </summary>
        private App.Models.Error _error = null;
        [ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public App.Models.Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// havingEquipment, havingUnit and havingItem each use their own message type (Equipment,
        /// ListableUnit, ListableHavingItem) under fields 3 to 5, and each is omitted while null.
        /// </summary>
        private App.Models.Equipment _havingEquipment = null;
        [ProtoMember(3, IsRequired = false, Name=@"havingEquipment", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public App.Models.Equipment havingEquipment
        {
            get { return _havingEquipment; }
            set { _havingEquipment = value; }
        }
        private App.Models.ListableUnit _havingUnit = null;
        [ProtoMember(4, IsRequired = false, Name=@"havingUnit", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public App.Models.ListableUnit havingUnit
        {
            get { return _havingUnit; }
            set { _havingUnit = value; }
        }
        private App.Models.ListableHavingItem _havingItem = null;
        [ProtoMember(5, IsRequired = false, Name=@"havingItem", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public App.Models.ListableHavingItem havingItem
        {
            get { return _havingItem; }
            set { _havingItem = value; }
        }
        /// <summary>
        /// newCharacter and newOpenEpisode are separate optional fields 6 and 7. At the wire level
        /// either may be present without the other.
        /// </summary>
        private App.Models.NewCharacter _newCharacter = null;
        [ProtoMember(6, IsRequired = false, Name=@"newCharacter", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public App.Models.NewCharacter newCharacter
        {
            get { return _newCharacter; }
            set { _newCharacter = value; }
        }
        private App.Models.NewOpenCharacterEpisode _newOpenEpisode = null;
        [ProtoMember(7, IsRequired = false, Name=@"newOpenEpisode", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public App.Models.NewOpenCharacterEpisode newOpenEpisode
        {
            get { return _newOpenEpisode; }
            set { _newOpenEpisode = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
