/*
 * Dungeon key view of an owned Item. The explicit cast from Item keeps only the name, description,
 * count and end date. ToItem rebuilds an Item from DungeonKeyMaster's fixed id, resource id and
 * rarity, under Category.HavingItems. So an Item cast here and back takes those constants,
 * whatever id, rarity or resource id it had before.
 */
using Program.Scripts.Domains.Item.QuestOpenItem.Master;
using Program.Scripts.Utils;
using System;

namespace Program.Scripts.Domains.Item.QuestOpenItem
{
    //なぜドメインじゃないのか
    //DateTimeなので、ドメインのValueObjectの制約を利用できなかったため
    public class DungeonKey
    {
        public DungeonKey(
            DungeonKeyMaster master,
            uint amount,
            DateTime endTime)
        {
            Master = master;
            Amount = amount;
            EndTime = endTime;
        }

        public DungeonKeyMaster Master { get; private set; }
        public uint Amount { get; private set; }
        public DateTime EndTime { get; private set; }

        /// <summary>
        /// The source's id is not checked, so any Item converts.
        /// </summary>
        public static explicit operator DungeonKey(Item source)
        {
            var master = new DungeonKeyMaster(
                source.Name,
                source.Description);
            
            return new DungeonKey(
                master,
                source.Count,
                source.EndDate);
        }

        //NOTE: ショップの購入成功時に使う
        public Item ToItem()
        {
            var master = new MasterData(
                DungeonKeyMaster.ITEM_MASTER_ID,
                new ResourceID(DungeonKeyMaster.RESOURCE_ID),
                Master.Name,
                Master.Description,
                Category.HavingItems,
                Master.Rarity);

            return new Item(
                master,
                Amount,
                EndTime);
        }
    }
}
