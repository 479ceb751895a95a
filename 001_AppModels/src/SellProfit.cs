/*
 * Describes a sale profit with a grade, a valuation, a level and a list of SellProfitItem entries.
 * The order of declaration does not match the field numbers. valuation is field 10, so on the wire
 * it comes after grade, level and items, which are 1, 2 and 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace App.Models
{
    [ProtoContract(Name=@"SellProfit")]
    [global::System.Serializable]
    public class SellProfit : IExtensible
    {
        private uint _grade;
        [ProtoMember(1, IsRequired = true, Name=@"grade", DataFormat = DataFormat.TwosComplement)]
        public uint grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        /// <summary>
        /// Its tag byte is (10 &lt;&lt; 3) | 0 = 0x50. Giving it another number would break every
        /// payload already encoded with 10.
        /// </summary>
        private uint _valuation;
        [ProtoMember(10, IsRequired = true, Name=@"valuation", DataFormat = DataFormat.TwosComplement)]
        public uint valuation
        {
            get { return _valuation; }
            set { _valuation = value; }
        }
        /// <summary>
        /// Field 2 despite its position, an unsigned varint that is always written.
        /// </summary>
        private uint _level;
        [ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// A list that is filled in place during deserialization.
        /// </summary>
        private List<App.Models.SellProfitItem> _items = new List<App.Models.SellProfitItem>();
        [ProtoMember(3, Name=@"items", DataFormat = DataFormat.Default)]
        public List<App.Models.SellProfitItem> items
        {
            get { return _items; }
            set { _items = value; }
        }
  
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
