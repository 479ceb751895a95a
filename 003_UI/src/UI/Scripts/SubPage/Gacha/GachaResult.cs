/*
 * Wraps one gacha prize, which is a character, an equipment or an item, and derives from it a card
 * tier (gold, silver or copper), a rare flag and a card image ID. Each constructor sets the goods
 * type and the one matching model, then calls SetCardRarityType, which reads the grade through the
 * type-specific properties. The image getter then looks up the image by goods type and that tier.
 * Only the properties of the stored goods type are usable, because the other two models stay null.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.PageViewModels.Shop;
using UI.Scripts.UIEnum;
using Program.Scripts.Exceptions;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Item;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Parts;

namespace UI.Scripts.SubPage.Gacha
{
    using Equipment = Program.Scripts.Domains.Equipment.Equipment;
    public class GachaResult
    {
        /// <summary>
        /// Card tier thresholds for characters: grade 4 or more gets gold, exactly 3 gets silver,
        /// and anything else, such as 1 or 2, keeps copper.
        /// </summary>
        private const int CHARACTER_GOLD_CARD_PARTS_RARE = 4;
        private const int CHARACTER_SILVER_CARD_PARTS_RARE = 3;

        /// <summary>
        /// Equipment uses the same pattern: grade 4 or more is gold and exactly 3 is silver.
        /// </summary>
        private const int EQUIP_GOLD_CARD_PARTS_RARE = 4;
        private const int EQUIP_SILVER_CARD_PARTS_NORMAL = 3;

        /// <summary>
        /// Items use lower thresholds: grade 3 or more is gold and exactly 2 is silver.
        /// </summary>
        private const int ITEM_GOLD_CARD_PARTS_RARE = 3;
        private const int ITEM_SILVER_CARD_PARTS_NORMAL = 2;

        /// <summary>
        /// The rare thresholds used by IsRareGrade are separate from the tier thresholds. For
        /// example, an equipment of grade 4 gets a gold card but is not rare, while grade 5 is
        /// both.
        /// </summary>
        private const int CHARACTER_GRADE_RARE = 5;
        private const int EQUIP_GRADE_RARE = 5;
        private const int ITEM_GRADE_RARE = 4;

        private readonly GoodsType _goodsType;
        /// <summary>
        /// This field is not readonly, but only SetCardRarityType writes it, and only the
        /// constructors call that method.
        /// </summary>
        GachaCardRarityType _cardRarityType;
        private readonly Character _character;
        private readonly Equipment _equipModel;
        private readonly Item _itemModel;

        public GoodsType GoodsType { get { return _goodsType; } }
        public GachaCardRarityType CardRarityType { get { return _cardRarityType; } }

        public Character Character { get { return _character; } }
        public ICharacterParametersViewModel CharacterParametersViewModel { get; private set; }
        /// <summary>
        /// The character-only properties dereference _character, so reading them on an equipment or
        /// item result throws NullReferenceException. The equipment and item groups below behave
        /// the same way for their own models.
        /// </summary>
        public string CharacterResourceID { get { return _character.ResourceID.Value; } }
        NewCharacterAcquired _newCharacterAcquired { get; set; }
        public NewCharacterAcquired NewCharacterAcquired { get { return _newCharacterAcquired; } }
        public void SetNewCharacterAcquired(NewCharacterAcquired newCharacter)
        {
            _newCharacterAcquired = newCharacter;
        }

        GroupID _newOpenEpisodeCharacterGroupID { get; set; }
        public GroupID NewOpenEpisodeCharacterGroupID { get { return _newOpenEpisodeCharacterGroupID; } }
        public void SetNewOpenEpisodeCharacterGroupID(GroupID newOpenEpisodeCharacterGroupID)
        {
            _newOpenEpisodeCharacterGroupID = newOpenEpisodeCharacterGroupID;
        }
        public CharacterType CharacterType { get { return _character.Group.CharacterType; } }
        public int CharacterGrade { get { return _character.Group.Rarity.Value; } }
        public string CrownName { get { return _character.Group.Flavor.Eponym.Value; } }
        public string CharacterName { get { return _character.Name; } }
        public bool IsNewCharacter { get { return _character.IsNew; } }

        public Equipment Equipment { get { return _equipModel; } }
        public string EquipmentResourceID { get { return _equipModel.EquipmentResourceId; } }
        public EquipType EquipType { get { return _equipModel.TypeId; } }
        public int EquipGrade { get { return _equipModel.Grade; } }
        public string EquipmentName { get { return _equipModel.EquipmentName; } }
        public bool IsNewEquipment { get { return _equipModel.IsNew; } }
        public IEquipmentParametersViewModel EquipmentParametersViewModel { get; private set; }

        public string ItemResourceID { get { return _itemModel.ResourceID; } }
        public int ItemGrade { get { return _itemModel.Rarity; } }
        public string ItemName { get { return _itemModel.Name; } }
        /// <summary>
        /// An item result reports itself as new whatever the model says.
        /// </summary>
        public bool IsNewItem { get { return true; } }
        public uint ItemCount { get { return _itemModel.Count; } }
        public Item Item { get { return _itemModel; } }

        public GachaResult(Program.Scripts.Domains.Character.Character character)
        {
            _goodsType = GoodsType.Character;
            _character = character;
            CharacterParametersViewModel = new CharacterParametersViewModel(character, null);
            // The tier is computed only after the model field is set, because SetCardRarityType
            // reads the grade through that model.
            SetCardRarityType();
        }

        public GachaResult(Equipment equipModel)
        {
            _goodsType = GoodsType.Equipment;
            _equipModel = equipModel;
            EquipmentParametersViewModel = new PageViewModels.Shop.EquipmentParametersViewModel(_equipModel);
            SetCardRarityType();
        }

        public GachaResult(Item itemModel)
        {
            _goodsType = GoodsType.Item;
            _itemModel = itemModel;
            SetCardRarityType();
        }

        void SetCardRarityType()
        {
            // Copper is the starting value, so a GoodsType without a case below keeps copper
            // instead of failing.
            _cardRarityType = GachaCardRarityType.Copper;
            switch (GoodsType)
            {
                case GoodsType.Character:
                    // Trace: grade 5 passes the first test and becomes gold; grade 3 fails it but
                    // equals the silver value; grade 2 matches neither and stays copper.
                    if (CharacterGrade >= CHARACTER_GOLD_CARD_PARTS_RARE)
                        _cardRarityType = GachaCardRarityType.Gold;
                    else if (CharacterGrade == CHARACTER_SILVER_CARD_PARTS_RARE)
                        _cardRarityType = GachaCardRarityType.Silver;

                    break;

                case GoodsType.Equipment:

                    if (EquipGrade >= EQUIP_GOLD_CARD_PARTS_RARE)
                        _cardRarityType = GachaCardRarityType.Gold;
                    else if (EquipGrade == EQUIP_SILVER_CARD_PARTS_NORMAL)
                        _cardRarityType = GachaCardRarityType.Silver;

                    break;

                case GoodsType.Item:

                    // Trace for items: grade 4 is gold, grade 2 is silver, and grade 1 falls to
                    // the explicit copper branch.
                    if (ItemGrade >= ITEM_GOLD_CARD_PARTS_RARE)
                        _cardRarityType = GachaCardRarityType.Gold;
                    else if (ItemGrade == ITEM_SILVER_CARD_PARTS_NORMAL)
                        _cardRarityType = GachaCardRarityType.Silver;
                    else
                        _cardRarityType = GachaCardRarityType.Copper;

                    break;
            }
        }

        public bool IsRareGrade()
        {
            // Unlike SetCardRarityType, this method does not default an unknown GoodsType; it
            // throws UnexpectedDirectiveException instead.
            switch (GoodsType)
            {
                case GoodsType.Character:
                    return CharacterGrade >= CHARACTER_GRADE_RARE;

                case GoodsType.Equipment:
                    return EquipGrade >= EQUIP_GRADE_RARE;

                case GoodsType.Item:
                    return ItemGrade >= ITEM_GRADE_RARE;

                default:
                    throw new UnexpectedDirectiveException("処理の定義されていないGoodsTypeです GoodsType = " + GoodsType);
            }
        }

        /// <summary>
        /// The table is static, so it is built lazily on the first read and then shared by every
        /// result.
        /// </summary>
        static Dictionary<GoodsType, Dictionary<GachaCardRarityType, string>> _rarityCardImageID;
        public string RarityCardImageID
        {
            get
            {
                if (_rarityCardImageID == null)
                {
                    _rarityCardImageID = new Dictionary<GoodsType, Dictionary<GachaCardRarityType, string>>();
                    _rarityCardImageID.Add(GoodsType.Character, new Dictionary<GachaCardRarityType, string>());
                    _rarityCardImageID.Add(GoodsType.Equipment, new Dictionary<GachaCardRarityType, string>());
                    _rarityCardImageID.Add(GoodsType.Item, new Dictionary<GachaCardRarityType, string>());

                    _rarityCardImageID[GoodsType.Character].Add(GachaCardRarityType.Gold, "Gcar0001");
                    _rarityCardImageID[GoodsType.Character].Add(GachaCardRarityType.Silver, "Gcar0002");
                    _rarityCardImageID[GoodsType.Character].Add(GachaCardRarityType.Copper, "Gcar0003");

                    _rarityCardImageID[GoodsType.Equipment].Add(GachaCardRarityType.Gold, "Gcar0004");
                    _rarityCardImageID[GoodsType.Equipment].Add(GachaCardRarityType.Silver, "Gcar0005");
                    _rarityCardImageID[GoodsType.Equipment].Add(GachaCardRarityType.Copper, "Gcar0006");

                    _rarityCardImageID[GoodsType.Item].Add(GachaCardRarityType.Gold, "Gcar0007");
                    _rarityCardImageID[GoodsType.Item].Add(GachaCardRarityType.Silver, "Gcar0008");
                    _rarityCardImageID[GoodsType.Item].Add(GachaCardRarityType.Copper, "Gcar0009");
                }

                // A goods type or tier missing from the table yields an empty string rather than a
                // KeyNotFoundException.
                if (!_rarityCardImageID.ContainsKey(GoodsType)
                    || !_rarityCardImageID[GoodsType].ContainsKey(_cardRarityType))
                {
                    return string.Empty;
                }

                return _rarityCardImageID[GoodsType][_cardRarityType];
            }
        }
    }
}
