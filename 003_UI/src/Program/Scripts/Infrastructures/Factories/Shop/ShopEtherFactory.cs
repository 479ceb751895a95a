/*
 * Converts an Ether DTO into ShopEtherData for display. The icon, name, description and count come
 * from the ether's item and its master, and the mana element and rank are mapped onto UI enums.
 * The two mapping helpers write their result into a static field and return that field. An input
 * that matches no case therefore returns whatever the last matching call stored, or the enum's
 * default value before any match.
 */
using App.Models;
using Program.Scripts.Domains.Shop;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Infrastructures.Factories.Shop
{
    public class ShopEtherFactory
    {
        /// <summary>
        /// Shared by every call to Make; each field holds the last value its helper assigned.
        /// </summary>
        private static ManaType _manaType;
        private static EtherSizeType _sizeType;
        public ShopEtherFactory()
        {
        }
        
        /// <summary>
        /// Rank is narrowed to int before the size lookup, and the item count is narrowed to int as
        /// well.
        /// </summary>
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
        /// Each colour maps to the mana of the same colour. None and the normal element map to
        /// Normal.
        /// </summary>
        private static ManaType SetManaType(CharacterGroupMaster.Element type)
        {
            switch (type)
            {
                case CharacterGroupMaster.Element.RED:
                    _manaType = ManaType.Red;
                    break;
                case CharacterGroupMaster.Element.BLUE:
                    _manaType = ManaType.Blue;
                    break;
                case CharacterGroupMaster.Element.GREEN:
                    _manaType = ManaType.Green;
                    break;
                case CharacterGroupMaster.Element.WHITE:
                    _manaType = ManaType.White;
                    break;
                case CharacterGroupMaster.Element.BLACK:
                    _manaType = ManaType.Black;
                    break;
                case CharacterGroupMaster.Element.NONE:
                case CharacterGroupMaster.Element.NORMAL:
                    _manaType = ManaType.Normal;
                    break;
            }

            return _manaType;
        }

        /// <summary>
        /// Rank 1 gives Small, 2 gives Medium and 3 gives Large; for example, rank 2 maps to
        /// Medium. Any other rank leaves _sizeType as it was.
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
