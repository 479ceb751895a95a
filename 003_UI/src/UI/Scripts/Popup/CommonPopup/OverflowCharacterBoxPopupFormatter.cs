/*
 * Builds the body text of a box-overflow popup by putting a phrase into the popup config's format
 * string. The phrase always names characters, and adds equipment, items or both according to two
 * flags fixed at construction.
 */
using UI.Scripts.Interfaces.Popup.CommonPopup;

namespace UI.Scripts.Popup.CommonPopup
{
    /// <summary>
    /// ボックスオーバー時のポップアップ表示クラス
    /// </summary>
    /// <example>
    /// FormatterBaseを継承して新しいフォーマッター作成
    /// OverflowCharacterBoxPopupFormatter は キャラオーバーフロー用
    /// </example>
    public class OverflowCharacterBoxPopupFormatter : CommonPopupFormatterBase
    {
        private bool _isOverflowEquipmentBox;

        private bool _isOverflowItemBox;
        
        private const string OVERFLOW_CHARACTER_EQUIPMENT_ITEM_BOX_TEXT = "キャラと装備品とアイテム";

        private const string OVERFLOW_CHARACTER_EQUIPMENT_BOX_TEXT = "キャラと装備品";

        private const string OVERFLOW_CHARACTER_ITEM_BOX_TEXT = "キャラとアイテム";
        
        private const string OVERFLOW_CHARACTER_BOX_TEXT = "キャラ";
        
        /// <summary>
        /// The second argument is stored as the item-overflow flag.
        /// </summary>
        public OverflowCharacterBoxPopupFormatter(bool isOverflowEquipmentBox, bool isContainsItemBox)
        {
            _isOverflowEquipmentBox = isOverflowEquipmentBox;
            _isOverflowItemBox = isContainsItemBox;
        }

        public override string GetBodyText(PopupConfigs config)
        {
            // BodyText must be a format string with a {0} slot; string.Format throws
            // FormatException if it refers to an index above 0, since only one argument is passed.
            return string.Format(config.BodyText, GetFormatString());
        }

        private string GetFormatString()
        {
            // The combined case is tested first; placed lower, either single-flag branch would
            // catch it.
            if (_isOverflowEquipmentBox && _isOverflowItemBox)
            {
                return OVERFLOW_CHARACTER_EQUIPMENT_ITEM_BOX_TEXT;
            }
            if (_isOverflowEquipmentBox)
            {
                return OVERFLOW_CHARACTER_EQUIPMENT_BOX_TEXT;
            }
            if (_isOverflowItemBox)
            {
                return OVERFLOW_CHARACTER_ITEM_BOX_TEXT;
            }
            
            return OVERFLOW_CHARACTER_BOX_TEXT;
        }
     
    }
}
