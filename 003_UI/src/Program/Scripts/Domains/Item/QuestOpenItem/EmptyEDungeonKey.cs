/*
 * EDungeonKey with an amount of zero and an end time of DateTime.MinValue, carrying a fixed
 * Japanese name and description. Its ToItem yields an Item with Count 0.
 */
using Program.Scripts.Domains.Item.QuestOpenItem.Master;
using System;

namespace Program.Scripts.Domains.Item.QuestOpenItem
{
    public class EmptyEDungeonKey : EDungeonKey
    {
        private const string NAME = "Eダンジョンキー";
        private const string DESCTIPTION = "イベントクエストエリアに\nいつでも進入できる特別な鍵。\n使用すると消滅する。";

        public EmptyEDungeonKey() : base(
            master: new EDungeonKeyMaster(
                name: NAME,
                description: DESCTIPTION),
            amount: 0,
            endTime: DateTime.MinValue)
        {
        }
    }
}
