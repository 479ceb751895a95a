/*
 * Converts server drop entries into the battle DropGroup. It parses each entry's type and rarity
 * strings into enums and pairs the items with a gold amount.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;

using BattleStage.Scripts.Domain.Item;
using UI.Scripts.UIEnum;
using DropItem = BattleStage.Scripts.Domain.Item.DropItem;

namespace Program.Scripts.Domains.Battle
{
    public static class DropGroupFactory
    {
        public static DropGroup Make(List<DropableItem> dropItems, int gold)
        {
            // The Select query is passed on as is, so MakeDropItem runs whenever the group
            // enumerates it; a null list throws ArgumentNullException here.
            return new DropGroup(dropItems.Select( MakeDropItem ), new DropGold(gold));
        }

        private static DropItem MakeDropItem(DropableItem dropItem)
        {
            // Type and rarity strings are matched ignoring case, so "character" parses to
            // GoodsType.Character, and an unknown name throws ArgumentException.
            var goodsType = (GoodsType) global::System.Enum.Parse(enumType: typeof(GoodsType), value: dropItem.type, ignoreCase: true);
            int id = dropItem.id;
            int count = dropItem.count;
            float rate = dropItem.dropRate;
            var  rarity = (DropItemRarity) global::System.Enum.Parse(enumType: typeof(DropItemRarity), value: dropItem.rarity, ignoreCase: true);
            return new DropItem(goodsType: goodsType, 
                                id: id, 
                                count: count, 
                                dropRate: rate,
                                rarity: rarity);
        }

        [System.Obsolete("いずれ削除")]
        public static DropGroup MakeDummyDropGroup()
        {
            // Fixed sample: one character drop with id 1, count 10, a 0.10 rate and Rainbow
            // rarity, plus 100 gold.
            return new DropGroup
                            (
                             new List<DropItem>
                             {
                                 new DropItem(goodsType: GoodsType.Character, id: 1, count: 10, dropRate: 0.10f,
                                              DropItemRarity.Rainbow),
                             },
                              new DropGold(100)
                            );
        }
    }
}
