/*
 * Fixed master data for the dungeon key: the resource id, master id and rarity are constants,
 * while the name and description come from the caller. ToItem wraps them in a MasterData under
 * Category.HavingItems. It uses Item's two-argument constructor, so the Item's Count is 0 and its
 * end date comes from UnixTime(0). DungeonKey.ToItem uses the same constants but keeps the key's
 * amount and end time.
 */
using System;
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Item.QuestOpenItem.Master
{
    //NOTE: サーバーのマスタデータに依存するのでドメインを作らず、APIの仕様で直書き
    public class DungeonKeyMaster
    {
        public static readonly string RESOURCE_ID = "Itm0006";

        public static readonly int ITEM_MASTER_ID = 60;
        private const int ITEM_RARITY = 2;

        public DungeonKeyMaster(
            string name,
            string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public int Rarity => ITEM_RARITY;
        
        //NOTE: アイテムドメインと連携する為に作ったメソッド
        public Item ToItem()
        {
            return new Item(
                    new MasterData(
                        ITEM_MASTER_ID,
                        new ResourceID(RESOURCE_ID),
                        this.Name,
                        this.Description,
                        Category.HavingItems,
                        this.Rarity),
                //NOTE: 必要がないので仮のDateTimeを設定
                    (DateTime)new UnixTime(0)
            );
        }
    }
}
