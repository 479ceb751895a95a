/*
 * Lists what a selection ticket can yield in three repeated fields: equipment, units and items,
 * numbered 1 to 3. Each list starts empty and has a setter, so callers may either add to it or
 * replace it outright.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SelectionTicketContents")]
    [global::System.Serializable]
    public class SelectionTicketContents : IExtensible
    {
        /// <summary>
        /// Each SelectableEquipment is written as its own length-prefixed entry under field 1. An
        /// empty list produces no bytes.
        /// </summary>
        private List<App.Models.SelectableEquipment> _equipments = new List<App.Models.SelectableEquipment>();
        [ProtoMember(1, Name=@"equipments", DataFormat = DataFormat.Default)]
        public List<App.Models.SelectableEquipment> equipments
        {
            get { return _equipments; }
            set { _equipments = value; }
        }

        /// <summary>
        /// Deserialization appends into these lists rather than replacing them.
        /// </summary>
        private List<App.Models.SelectableUnit> _units = new List<App.Models.SelectableUnit>();
        [ProtoMember(2, Name=@"units", DataFormat = DataFormat.Default)]
        public List<App.Models.SelectableUnit> units
        {
            get { return _units; }
            set { _units = value; }
        }

        /// <summary>
        /// Replacing this list through the setter swaps the instance, and any other code still
        /// holding the old list keeps the old contents.
        /// </summary>
        private List<App.Models.SelectableItem> _items = new List<App.Models.SelectableItem>();
        [ProtoMember(3, Name=@"items", DataFormat = DataFormat.Default)]
        public List<App.Models.SelectableItem> items
        {
            get { return _items; }
            set { _items = value; }
        }
  
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
