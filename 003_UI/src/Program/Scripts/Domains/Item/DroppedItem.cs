/*
 * Pairs a dropped Item with its count and a rarity, for quest and battle results.
 */
using System;

//  クエストリザルト、決戦リザルトに表示するアイテムクラス。BSのドメイン横断に注意

namespace Program.Scripts.Domains.Item
{
    public class DroppedItem
    {
        public Item Item;
        public int Count;
        public BattleStage.Scripts.Domain.Item.DropItemRarity Rarity;

        /// <summary>
        /// The rarity text is parsed case-insensitively. Enum.Parse throws on null, empty or
        /// unrecognised text, so construction fails for such input.
        /// </summary>
        public DroppedItem(Item item, int count, string rarity)
        {
            Item = item;
            Count = count;
            
            // 文字列の値名の列挙体に変更
            Rarity = (BattleStage.Scripts.Domain.Item.DropItemRarity)Enum.Parse(typeof(BattleStage.Scripts.Domain.Item.DropItemRarity), rarity, true);
        }
    }
}
