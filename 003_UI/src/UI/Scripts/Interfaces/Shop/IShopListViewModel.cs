/*
 * One shop entry. ShopThumbnailType names its kind of goods, next to separate character, equipment
 * and item thumbnails. It also carries a discount, icon IDs, per-account limits and bought counts,
 * product number and name, and a price in a currency with its icon type and item.
 */
using System;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.UIEnum;

namespace UI.Scripts.Interfaces.Shop
{
    public interface IShopListViewModel
    {
        public ICommonCharacterThumbnailViewModel CharacterThumbnail { get; }
        public ICommonEquipmentThumbnailViewModel EquipmentThumbnail { get; }
        public ICommonItemThumbnailViewModel ItemThumbnail { get; }
        public GoodsType ShopThumbnailType { get; }
        public int DiscountNumber { get; }
        public string ShopInfoIconID { get; }
        public string HasExtraGiftIconID { get; }
        //この項目が０の場合、無限購入可能としUI表示側処理に通知する
        public int LimitCountPerAccount { get; }
        /// <summary>
        /// Format used with Time when the time limit is shown as text.
        /// </summary>
        public TimeLimitTextFormatType FormatType { get; }
        public int BoughtCount { get; }
        public int LimitBoughtCount { get; }
        //購入ボタンを押したときの関数
        public void OnClickPurchaseButton();
        public DateTime Time { get; }
        public int ProductNumber { get; }
        public string Name { get; }
        public bool IsPaidOnry { get; }
        public CurrencyType CurrencyIconType { get; }
        public IItemViewModel CurrencyItem { get; }
        public int RequireCurrencyCount { get; }
    }
}
