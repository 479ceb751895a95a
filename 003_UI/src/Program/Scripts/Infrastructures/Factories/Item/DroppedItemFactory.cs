/*
 * Builds a domain DroppedItem from a server drop, converting the item through ItemFactory and
 * copying its count and rarity.
 */
using Program.Scripts.Domains.Item;

namespace Program.Scripts.Infrastructures.Factories.Item
{
    public static class DroppedItemFactory
    {
        public static DroppedItem Make(App.Models.ListableItemDrop havingItem)
        {
            var item = ItemFactory.Make(havingItem.item);
            var count = havingItem.count;
            var rarity = havingItem.rarity;
            
            return new DroppedItem(item, count, rarity);
        }
    }
}
