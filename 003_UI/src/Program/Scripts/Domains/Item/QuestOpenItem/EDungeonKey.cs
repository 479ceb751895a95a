/*
 * Event dungeon key view of an owned Item. The explicit cast from Item keeps only the name,
 * description, count and end date. ToItem rebuilds an Item from EDungeonKeyMaster's fixed id,
 * resource id and rarity, under Category.HavingItems. So a round trip replaces the original id,
 * rarity and resource id with those constants.
 */
using Program.Scripts.Domains.Item.QuestOpenItem.Master;
using System;

namespace Program.Scripts.Domains.Item.QuestOpenItem
{
    //なぜドメインじゃないのか
    //DateTimeなので、ドメインのValueObjectの制約を利用できなかったため
    public class EDungeonKey
    {
        public EDungeonKey(
            EDungeonKeyMaster master,
            uint amount,
            DateTime endTime)
        {
            Master = master;
            Amount = amount;
            EndTime = endTime;
        }

        public EDungeonKeyMaster Master { get; private set; }
        public uint Amount { get; private set; }
        public DateTime EndTime { get; private set; }

        /// <summary>
        /// The source's id is not checked, so any Item converts.
        /// </summary>
        public static explicit operator EDungeonKey(Item source)
        {
            var master = new EDungeonKeyMaster(
                source.Name,
                source.Description);

            return new EDungeonKey(
                master,
                source.Count,
                source.EndDate);
        }

        //NOTE: ショップの購入成功時に使う
        public Item ToItem()
        {
            var master = new MasterData(
                EDungeonKeyMaster.ITEM_MASTER_ID,
                new ResourceID(EDungeonKeyMaster.RESOURCE_ID),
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
