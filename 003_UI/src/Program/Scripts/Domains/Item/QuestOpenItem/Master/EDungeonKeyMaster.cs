/*
 * Fixed master data for the event dungeon key, with its own master id, resource id and rarity 3;
 * the name and description come from the caller. ToItem uses Item's two-argument constructor, so
 * its Count is 0 and its end date comes from UnixTime(0). RESOURCE_ID is a static field that is
 * not read-only. ToItem here and EDungeonKey.ToItem both read its value at call time, so any
 * assignment to it changes their results.
 */
using System;
using Program.Scripts.Utils;

namespace Program.Scripts.Domains.Item.QuestOpenItem.Master
{
    //NOTE: サーバーのマスタデータに依存するのでドメインを作らず、APIの仕様で直書き
    public class EDungeonKeyMaster
    {
        public static string RESOURCE_ID="Itm0007";

        public static readonly int ITEM_MASTER_ID = 61;
        private const int ITEM_RARITY = 3;

        public EDungeonKeyMaster(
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
                        Name,
                        Description,
                        Category.HavingItems,
                        Rarity),
                //NOTE: 必要がないので仮のDateTimeを設定
                    (DateTime)new UnixTime(0)
            );
        }
    }
}
