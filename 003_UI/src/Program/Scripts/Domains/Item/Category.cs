/*
 * Wraps an ItemType into the category objects used as ItemCache dictionary keys and for building
 * item request paths. The four static instances are the ones HavingItemRepository requests with.
 * The class overrides neither Equals nor GetHashCode, so a newly constructed Category of the same
 * type is a different key from the static one. GetQueryString turns the type into a path suffix
 * for the API client, and ToUIEnum maps it to the UI item type.
 */
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.Item {
    /// <summary>
    /// 持つアイテムドメインにもたせるカテゴリクラス
    /// アイテムItemカテゴリはゴールドとサブカレンシー以外を扱う
    /// </summary>
    public class Category {
        public static readonly Category HavingItems = new Category(ItemType.Item);
        public static readonly Category PointCurrency = new Category(ItemType.PointCurrency);
        public static readonly Category FreePaymentPointCurrency = new Category(ItemType.FreePaymentCurrency);
        public static readonly Category EvolutionMaterial = new Category(ItemType.EvolutionMaterial);

        private ItemType _type;
    
        public Category (ItemType type) {
            _type = type;
        }
    
        public ItemType Id => _type;

        /// <summary>
        /// カテゴリーごとのリクエストurlの末尾に加える文字列を返す
        /// </summary>
        public string GetQueryString () {
            // Any type outside these four cases, such as SummonTicket, yields an empty string.
            switch (Id) {
                case ItemType.Item:
                    return "/items?category=having";
                case ItemType.PointCurrency:
                    return "/items?category=point_currency";
                case ItemType.FreePaymentCurrency:
                    return "/items?category=1";
                case ItemType.EvolutionMaterial:
                    return "/items?category=evolution_material";
            }
            return string.Empty;
        }

        /// <summary>
        /// UIで使用するItemtype列挙体を返す
        /// </summary>
        public UI.Scripts.UIEnum.ItemType ToUIEnum () {
            // Only three types map to their own UI value. Every other type, including
            // PointCurrency and FreePaymentCurrency, becomes Item.
            switch (_type) {
                case ItemType.EvolutionMaterial:
                    return UI.Scripts.UIEnum.ItemType.EvolutionMaterial;
                case ItemType.SummonTicket:
                    return UI.Scripts.UIEnum.ItemType.SummonTicket;
                case ItemType.SelectedTicket:
                    return UI.Scripts.UIEnum.ItemType.SelectedTicket;
                default:
                    return UI.Scripts.UIEnum.ItemType.Item;

            }
            
        }
    }
}
