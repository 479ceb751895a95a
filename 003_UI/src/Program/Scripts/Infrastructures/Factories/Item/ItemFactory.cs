/*
 * Turns server item records into domain Item objects, with MasterDataFactory building the shared
 * master part from a ListableItem in each case. The three Make overloads differ in where the count
 * and the time come from: a having-item record supplies both, a selectable record supplies the
 * count and takes the time from its master's endDate, and a bare listable item supplies no count
 * at all.
 */
using App.Models;
using Program.Scripts.Domains.Item;
using Program.Scripts.Utils;

namespace Program.Scripts.Infrastructures.Factories.Item
{
    public static class ItemFactory
    {
        public static Domains.Item.Item Make(ListableHavingItem havingItem)
        {
            // An expiredDate of 0 maps to the default DateTime value instead of being converted,
            // so a 0 stays distinguishable from a converted Unix time.
            var expiredDateTime = havingItem.expiredDate == 0
                ? new System.DateTime()
                : (System.DateTime)new UnixTime(havingItem.expiredDate);

            return new Domains.Item.Item(
                MasterDataFactory.Make(havingItem.master),
                havingItem.count,
                expiredDateTime);
        }

        public static Domains.Item.Item Make(ListableItem listableItem)
        {
            return new Domains.Item.Item(MasterDataFactory.Make(listableItem), (System.DateTime)new UnixTime(listableItem.endDate));
        }

        public static Domains.Item.Item Make(SelectableItem dto)
        {
            var listableItem = dto.master;
            return new Domains.Item.Item(
                MasterDataFactory.Make(listableItem),
                dto.count,
                (System.DateTime)new UnixTime(listableItem.endDate));
        }
    }

    public static class MasterDataFactory
    {
        public static MasterData Make(ListableItem listableItem)
        {
            // The wire's categories carry the same numbers, 1 to 7.
            var category = new Category((ItemType) listableItem.category);

            var masterData = new MasterData(
                (int)listableItem.id,
                new ResourceID(listableItem.iconId),
                listableItem.name,
                listableItem.description,
                category,
                (int)listableItem.rarity
            );
            return masterData;
        }
    }
}
