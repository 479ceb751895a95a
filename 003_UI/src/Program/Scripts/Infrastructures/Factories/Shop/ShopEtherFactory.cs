using App.Models;
using Program.Scripts.Domains.Shop;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Infrastructures.Factories.Shop
{
    /// <summary>
    /// Maps ether messages to shop display data.
    /// </summary>
    public class ShopEtherFactory
    {
        /// <summary>
        /// These static fields keep their last value between calls. An unmatched input returns
        /// whatever value the previous call left.
        /// </summary>
        private static ManaType _manaType;
        private static EtherSizeType _sizeType;
        public ShopEtherFactory()
        {
        }
        
        public static ShopEtherData Make(Ether dto) =>
            new ShopEtherData(
                (int) dto.etherID,
                dto.item.master.iconId,
                dto.item.master.name,
                dto.item.master.description,
                SetManaType(dto.mana),
                SetEtherSizeType((int) dto.rank),
                (int) dto.item.count);

        /// <summary>
        /// Fire maps to Red, Water to Blue, Wind to Green, Light to White and Dark to Black. None
        /// and _TOO_LARGE map to Normal.
        /// </summary>
        private static ManaType SetManaType(CharacterGroupMaster.Element type)
        {
            switch (type)
            {
                case CharacterGroupMaster.Element.Fire:
                    _manaType = ManaType.Red;
                    break;
                case CharacterGroupMaster.Element.Water:
                    _manaType = ManaType.Blue;
                    break;
                case CharacterGroupMaster.Element.Wind:
                    _manaType = ManaType.Green;
                    break;
                case CharacterGroupMaster.Element.Light:
                    _manaType = ManaType.White;
                    break;
                case CharacterGroupMaster.Element.Dark:
                    _manaType = ManaType.Black;
                    break;
                case CharacterGroupMaster.Element.NoneElement:
                case CharacterGroupMaster.Element._TOO_LARGE:
                    _manaType = ManaType.Normal;
                    break;
            }

            return _manaType;
        }

        /// <summary>
        /// Ranks 1 to 3 map to Small, Medium and Large. Any other rank reuses the previous result,
        /// or the enum default on the first call.
        /// </summary>
        private static EtherSizeType SetEtherSizeType(int rank)
        {
            switch (rank)
            {
                case 1:
                    _sizeType = EtherSizeType.Small;
                    break;
                case 2:
                    _sizeType = EtherSizeType.Medium;
                    break;
                case 3:
                    _sizeType = EtherSizeType.Large;
                    break;
            }

            return _sizeType;
        }
    }
}
