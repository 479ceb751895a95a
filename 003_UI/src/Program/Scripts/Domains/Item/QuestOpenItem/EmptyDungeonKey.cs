/*
 * DungeonKey with an amount of zero and an end time of DateTime.MinValue, carrying a fixed
 * Japanese name and description. Its ToItem yields an Item with Count 0.
 */
using Program.Scripts.Domains.Item.QuestOpenItem.Master;
using System;

namespace Program.Scripts.Domains.Item.QuestOpenItem
{
    public class EmptyDungeonKey : DungeonKey
    {
        private const string NAME = "ダンジョンキー";
        private const string DESCTIPTION = "時限クエストエリアに\nいつでも進入できる特別な鍵。\n使用すると消滅する。";
        
        public EmptyDungeonKey() : base(
            master: new DungeonKeyMaster(
                name: NAME,
                description: DESCTIPTION),
            amount: 0,
            endTime: DateTime.MinValue)
        {
        }
    }
}
