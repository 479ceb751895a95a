using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Shop
{
    /// <summary>
    /// Item shown in a purchase confirmation, with its description text.
    /// </summary>
    public interface IItemPurchaseConfirmationViewModel
    {
        public IItemListNodeGetViewModel ItemViewModel { get; }
        public string DescriptionText { get; }
    }
}
