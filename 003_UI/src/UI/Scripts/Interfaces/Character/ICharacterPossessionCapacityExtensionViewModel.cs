/*
 * Dialog for raising the character holding cap: an item list node, the current and extended
 * capacity, whether enough main currency is held, and shop, extend, cancel and close buttons.
 */
using UI.Scripts.Interfaces.Item;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterPossessionCapacityExtensionViewModel
    {
        IItemListNodeLargeViewModel ItemListNodeLargeViewModel { get; }

        int CurrentCapacity { get; }

        int AfterExtendedCapacity { get; }

        bool HasMainCurrencyRequiredCount { get; }

        void OnClickShopButton();

        void OnClickExtendButton();

        void OnClickCancelButton();

        void OnClickCloseButton();
    }
}
