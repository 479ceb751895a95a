/*
 * Reports an equipment sale: the gold earned by this sale, a gold total and a list of
 * EquipmentSaleResponseItem entries, serialized by protobuf-net as fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SellEquipmentResult")]
    [global::System.Serializable]
    public class SellEquipmentResult : IExtensible
    {
        /// <summary>
        /// salesGold and totalGold are signed ints written as plain varints. Both are required, so
        /// 0 is still sent, and a negative value would take ten bytes.
        /// </summary>
        private int _salesGold;
        [ProtoMember(1, IsRequired = true, Name=@"salesGold", DataFormat = DataFormat.TwosComplement)]
        public int salesGold
        {
            get { return _salesGold; }
            set { _salesGold = value; }
        }
        private int _totalGold;
        [ProtoMember(2, IsRequired = true, Name=@"totalGold", DataFormat = DataFormat.TwosComplement)]
        public int totalGold
        {
            get { return _totalGold; }
            set { _totalGold = value; }
        }
        /// <summary>
        /// Repeated field 3. The list starts empty, decoded entries are added to it, and an empty
        /// list writes nothing.
        /// </summary>
        private List<App.Models.EquipmentSaleResponseItem> _item = new List<App.Models.EquipmentSaleResponseItem>();
        [ProtoMember(3, Name=@"item", DataFormat = DataFormat.Default)]
        public List<App.Models.EquipmentSaleResponseItem> item
        {
            get { return _item; }
            set { _item = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
