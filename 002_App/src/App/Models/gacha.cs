/*
 * Defines the protobuf-net message classes for a gacha category, for the cost of a draw and for
 * the result of a draw, each with its nested enums. GachaCategory groups items, pickup equipment
 * groups, pickup units and gachas as repeated nested messages, alongside required identifiers and
 * dates. GachaCost pairs a kind with an amount and an optional resource ID. GachaResult carries a
 * success flag, an optional error and the list of GachaReceivedContent entries handed out. The
 * ProtoMember numbers are the wire field numbers that ProtoSerializer in this document matches
 * with fixed constants, so renumbering here without changing it there breaks round-trips. Each
 * class keeps unknown fields in its own extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace App.Models
{
    [Serializable, ProtoContract(Name=@"GachaCategory")]
    public partial class GachaCategory : IExtensible
    {
        private uint _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _imageResouceID;
        [ProtoMember(2, IsRequired = true, Name=@"imageResouceID", DataFormat = DataFormat.Default)]
        public string imageResouceID
        {
            get { return _imageResouceID; }
            set { _imageResouceID = value; }
        }
        /// <summary>
        /// Repeated lists are readonly and created with the object, so a new instance never has a
        /// null list; the reader appends to them instead of replacing them.
        /// </summary>
        private readonly List<App.Models.ListableItem> _itemsList = new List<App.Models.ListableItem>();
        [ProtoMember(3, Name=@"itemsList", DataFormat = DataFormat.Default)]
        public List<App.Models.ListableItem> itemsList
        {
            get { return _itemsList; }
        }

        private readonly List<App.Models.PickupEquipmentGroup> _equipmentsList = new List<App.Models.PickupEquipmentGroup>();
        [ProtoMember(4, Name=@"equipmentsList", DataFormat = DataFormat.Default)]
        public List<App.Models.PickupEquipmentGroup> equipmentsList
        {
            get { return _equipmentsList; }
        }

        private readonly List<App.Models.PickupUnit> _charactersList = new List<App.Models.PickupUnit>();
        [ProtoMember(5, Name=@"charactersList", DataFormat = DataFormat.Default)]
        public List<App.Models.PickupUnit> charactersList
        {
            get { return _charactersList; }
        }

        private readonly List<App.Models.Gacha> _gachasList = new List<App.Models.Gacha>();
        [ProtoMember(6, Name=@"gachasList", DataFormat = DataFormat.Default)]
        public List<App.Models.Gacha> gachasList
        {
            get { return _gachasList; }
        }

        /// <summary>
        /// Optional with default 0, so 0 is not written, and an instance whose input lacks field 7
        /// keeps its initial 0.
        /// </summary>
        private uint _expiryDate = default(uint);
        [ProtoMember(7, IsRequired = false, Name=@"expiryDate", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(uint))]
        public uint expiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; }
        }
        /// <summary>
        /// Required, but the enum has no member for 0, so a freshly built instance holds a value
        /// that ProtoSerializer.Write rejects through ThrowEnumException until this is set.
        /// </summary>
        private App.Models.GachaCategory.GachaKind _gachaKind;
        [ProtoMember(8, IsRequired = true, Name=@"gachaKind", DataFormat = DataFormat.TwosComplement)]
        public App.Models.GachaCategory.GachaKind gachaKind
        {
            get { return _gachaKind; }
            set { _gachaKind = value; }
        }
        private string _bannerID;
        [ProtoMember(9, IsRequired = true, Name=@"bannerID", DataFormat = DataFormat.Default)]
        public string bannerID
        {
            get { return _bannerID; }
            set { _bannerID = value; }
        }
        /// <summary>
        /// Required, so it is written even when 0, unlike expiryDate.
        /// </summary>
        private uint _startDate;
        [ProtoMember(10, IsRequired = true, Name=@"startDate", DataFormat = DataFormat.TwosComplement)]
        public uint startDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        /// <summary>
        /// Starts as the empty string, which ProtoSerializer treats as absent and leaves out of the
        /// output.
        /// </summary>
        private string _emissionRateID = "";
        [ProtoMember(11, IsRequired = false, Name=@"emissionRateID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string emissionRateID
        {
            get { return _emissionRateID; }
            set { _emissionRateID = value; }
        }
        /// <summary>
        /// Keeps fields whose numbers this class does not declare, so they survive a read followed
        /// by a write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Numbered from 1; the ProtoEnum values are what goes on the wire.
        /// </summary>
        [ProtoContract(Name=@"GachaKind")]
        public enum GachaKind
        {
            
            [ProtoEnum(Name=@"NormalGacha", Value=1)]
            NormalGacha = 1,
            
            [ProtoEnum(Name=@"TutorialGacha", Value=2)]
            TutorialGacha = 2,
            
            [ProtoEnum(Name=@"EventGacha", Value=3)]
            EventGacha = 3,
            
            /// <summary>
            /// FixedExchangeGacha (4) is the highest value; any wire number outside 1 to 4 makes
            /// the serializer throw.
            /// </summary>
            [ProtoEnum(Name=@"FixedExchangeGacha", Value=4)]
            FixedExchangeGacha = 4
        }
  
    }
    
    [Serializable, ProtoContract(Name=@"GachaCost")]
    public partial class GachaCost : IExtensible
    {
        /// <summary>
        /// Required, and CostKind.Gem is 0, so a default cost is Gem and still writes field 1 with
        /// the value 0.
        /// </summary>
        private App.Models.GachaCost.CostKind _kind;
        [ProtoMember(1, IsRequired = true, Name=@"kind", DataFormat = DataFormat.TwosComplement)]
        public App.Models.GachaCost.CostKind kind
        {
            get { return _kind; }
            set { _kind = value; }
        }
        private uint _amount;
        [ProtoMember(2, IsRequired = true, Name=@"amount", DataFormat = DataFormat.TwosComplement)]
        public uint amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        /// <summary>
        /// The empty string counts as absent, as with emissionRateID.
        /// </summary>
        private string _resourceID = "";
        [ProtoMember(3, IsRequired = false, Name=@"resourceID", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string resourceID
        {
            get { return _resourceID; }
            set { _resourceID = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// The contract name Kind differs from the C# name CostKind.
        /// </summary>
        [ProtoContract(Name=@"Kind")]
        public enum CostKind
        {
            
            [ProtoEnum(Name=@"Gem", Value=0)]
            Gem = 0,
            
            [ProtoEnum(Name=@"Item", Value=1)]
            Item = 1,
            
            [ProtoEnum(Name=@"Coin", Value=2)]
            Coin = 2,
            
            [ProtoEnum(Name=@"Equipment", Value=3)]
            Equipment = 3
        }
  
    }
    
    [Serializable, ProtoContract(Name=@"GachaResult")]
    public partial class GachaResult : IExtensible
    {
        /// <summary>
        /// A new instance starts at GachaTimesTypeMultiDouble rather than the enum's 0 member. The
        /// writer omits field 1 only for that value, so Single (0) is still written.
        /// </summary>
        private App.Models.GachaResult.GachaTimesType _gachaTimesType = GachaResult.GachaTimesType.GachaTimesTypeMultiDouble;
        [ProtoMember(1, IsRequired = false, Name=@"gachaTimesType", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(GachaResult.GachaTimesType.GachaTimesTypeMultiDouble)]
        public App.Models.GachaResult.GachaTimesType gachaTimesType
        {
            get { return _gachaTimesType; }
            set { _gachaTimesType = value; }
        }
        /// <summary>
        /// Likewise a new instance starts at Premium (4). This GachaKind is a separate enum from
        /// GachaCategory.GachaKind, with different members and numbers.
        /// </summary>
        private App.Models.GachaResult.GachaKind _gachaKind = GachaResult.GachaKind.Premium;
        [ProtoMember(2, IsRequired = false, Name=@"gachaKind", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(GachaResult.GachaKind.Premium)]
        public App.Models.GachaResult.GachaKind gachaKind
        {
            get { return _gachaKind; }
            set { _gachaKind = value; }
        }
        /// <summary>
        /// Required, so it is written even when false. Field numbers here jump from 2 to 6, 7 and
        /// 10, and only these numbers matter on the wire.
        /// </summary>
        private bool _isSuccess;
        [ProtoMember(6, IsRequired = true, Name=@"isSuccess", DataFormat = DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        private App.Models.Error _error = null;
        [ProtoMember(7, IsRequired = false, Name=@"error", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public App.Models.Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// Repeated field 10; each entry is written as its own length-delimited
        /// GachaReceivedContent message.
        /// </summary>
        private readonly List<App.Models.GachaReceivedContent> _receivedContents = new List<App.Models.GachaReceivedContent>();
        [ProtoMember(10, Name=@"receivedContents", DataFormat = DataFormat.Default)]
        public List<App.Models.GachaReceivedContent> receivedContents
        {
            get { return _receivedContents; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoContract(Name=@"GachaTimesType")]
        public enum GachaTimesType
        {
            
            [ProtoEnum(Name=@"GachaTimesTypeSingle", Value=0)]
            GachaTimesTypeSingle = 0,
            
            [ProtoEnum(Name=@"GachaTimesTypeMulti", Value=1)]
            GachaTimesTypeMulti = 1,
            
            [ProtoEnum(Name=@"GachaTimesTypeMultiDouble", Value=2)]
            GachaTimesTypeMultiDouble = 2
        }

        /// <summary>
        /// Starts at 1, so 0 is no member; Premium (4) is the field default.
        /// </summary>
        [ProtoContract(Name=@"GachaKind")]
        public enum GachaKind
        {
            
            [ProtoEnum(Name=@"Normal", Value=1)]
            Normal = 1,
            
            [ProtoEnum(Name=@"Event", Value=2)]
            Event = 2,
            
            [ProtoEnum(Name=@"Shop", Value=3)]
            Shop = 3,
            
            [ProtoEnum(Name=@"Premium", Value=4)]
            Premium = 4
        }
    }
}
