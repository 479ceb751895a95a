/*
 * Fills a popup format string with a phrase naming equipment, extended to equipment and items when
 * the flag passed at construction is set.
 */
using UI.Scripts.Interfaces.Popup.CommonPopup;

namespace UI.Scripts.Popup.CommonPopup
{
    /// <summary>
    /// ボックスオーバー時のポップアップ表示クラス
    /// </summary>
    /// <example>
    /// FormatterBaseを継承して新しいフォーマッター作成
    /// OverflowEquipmentBoxPopupFormatter は 装備オーバーフロー用
    /// </example>
    public class OverflowEquipmentBoxPopupFormatter : CommonPopupFormatterBase
    {
        private const string OVERFLOW_EQUIPMENT_ITEM_BOX_TEXT = "装備品とアイテム";

        private const string OVERFLOW_EQUIPMENT_BOX_TEXT = "装備品";

        private bool _isOverflowItemBox;

        public OverflowEquipmentBoxPopupFormatter(bool isContainsItemBox)
        {
            _isOverflowItemBox = isContainsItemBox;
        }

        public override string GetBodyText(PopupConfigs config)
        {
            // config.BodyText must be a format string; its {0} slot receives the phrase chosen
            // below.
            return string.Format(config.BodyText, GetFormatString());
        }

        private string GetFormatString()
        {
            // Only two outcomes: equipment alone, or equipment and items.
            if (_isOverflowItemBox)
            {
                return OVERFLOW_EQUIPMENT_ITEM_BOX_TEXT;
            }
            return OVERFLOW_EQUIPMENT_BOX_TEXT;
        }
    }
}
