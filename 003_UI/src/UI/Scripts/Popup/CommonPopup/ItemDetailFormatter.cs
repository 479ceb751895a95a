/*
 * Fills an item detail string into a popup's configured body text.
 */
using UI.Scripts.Interfaces.Popup.CommonPopup;

namespace UI.Scripts.Popup.CommonPopup
{
    public class ItemDetailFormatter : CommonPopupFormatterBase
    {
        private readonly string _itemDetail;
        
        public ItemDetailFormatter(string itemDetail)
        {
            _itemDetail = itemDetail;
        }
        
        public override string GetBodyText(PopupConfigs config)
        {
            // The detail replaces the {0} placeholder, so a body text of "Use {0}?" with "Potion"
            // becomes "Use Potion?".
            return string.Format(config.BodyText, _itemDetail);
        }
    }
}
