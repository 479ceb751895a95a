/*
 * Holds the gold and item drops of a battle item, with both random draws made once when each
 * object is built. DropGold stores a spread factor, so every GetGold call on the same object
 * returns the same amount. DropGroup stores one roll and walks its items' DropRate values as
 * cumulative ranges, returning the first item whose range holds the roll, or null. DropItem
 * carries one candidate drop and fetches its effect prefab by rarity from the battle controller.
 * After Clear, a group has no item and reports zero gold.
 */
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Controller;
using UI.Scripts.UIEnum;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Item
{
    /// <summary>
    /// BattleItemが持っているゴールドの情報
    /// </summary>
    public class DropGold
    {
        /// <summary>
        /// BattleItemのゴールド
        /// </summary>
        private readonly int _gold;

        /// <summary>
        /// ドロップするとき振り幅
        /// 0.95 ~ 1.05
        /// </summary>
        private readonly float _probability;

        /// <summary>
        /// Constructor that draws the spread factor once from Random.ForGold, so repeated GetGold
        /// calls always agree.
        /// </summary>
        public DropGold(int gold)
        {
            _gold = gold;
            _probability = Random.ForGold.Range(0.95f, 1.05f);
        }

        /// <summary>
        /// どのゴールドが当たったかを返す
        /// _gold * (0.95 ~ 1.05)
        /// </summary>
        public int GetGold()
        {
            // The cast truncates toward zero: 10 gold with a factor of 0.98 gives 9.8, which
            // becomes 9.
            return (int)(_gold * _probability);
        }
    }

    /// <summary>
    /// BattleItemが持っているドロップアイテムの情報
    /// </summary>
    public class DropGroup
    {
        /// <summary>
        /// 現在決まっているドロップアイテム
        /// </summary>
        private List<DropItem> _dropItems;

        /// <summary>
        /// Null after Clear, which GetDropGold treats as zero gold.
        /// </summary>
        private DropGold _dropGold;

        /// <summary>
        /// 抽選画面で、ドロップアイテムに一緒に使われる確率
        /// </summary>
        private readonly float _probability;

        /// <summary>
        /// ToList copies the sequence, so later changes to the caller's collection do not reach the
        /// group; a null sequence throws here.
        /// </summary>
        public DropGroup(IEnumerable<DropItem> dropItems, DropGold dropGold)
        {
            _dropItems = dropItems.ToList();
            _dropGold = dropGold;
            _probability = Random.ForDrop.value;
        }

        /// <summary>
        /// 引いた確率がどの　_dropItemに含まれるかを返す。
        /// もし、ドロップアイテムが存在しない場合は、nullを返す。
        /// </summary>
        public DropItem GetDropItem()
        {
            // ドロップアイテムが存在しない場合は、nullを返す
            if (_dropItems == null || !_dropItems.Any())
            {
                return null;
            }

            // Worked example: rates 0.2 and 0.5 with a roll of 0.6 give sums 0.2 (no) and then 0.7
            // (yes), so the second item drops; a roll of 0.8 matches neither and ends in null.
            float prevProbablitiy = 0.0f;
            foreach (var dropItem in _dropItems)
            {
                // ドロップ確率はリストで内包して持ってるので追加する
                prevProbablitiy += dropItem.DropRate;
                if (_probability <= prevProbablitiy)
                {
                    return dropItem;
                }
            }
            // ここに到達するということは、drop確率がすべて1.0が満たされてない場合ので、
            // その場合はnullを返す
            return null;
        }

        /// <summary>
        /// どのゴールドが当たったかを返す
        /// </summary>
        public int GetDropGold()
        {
            return _dropGold == null ? 0 : _dropGold.GetGold();
        }

        /// <summary>
        /// Afterwards GetDropItem returns null and GetDropGold returns 0.
        /// </summary>
        public void Clear()
        {
            _dropItems = null;
            _dropGold = null;
        }
    }

    /// <summary>
    /// BattleItemが持っているドロップアイテムの情報
    /// </summary>
    public class DropItem
    {
        public DropItem(GoodsType goodsType, int id, int count, float dropRate, DropItemRarity rarity)
        {
            GoodsType = goodsType;
            ID = id;
            Count = count;
            DropRate = dropRate;
            Rarity = rarity;
        }

        /// <summary>
        /// ドロップアイテムの種類.
        /// 少なくともResourcesCharacter, RewardのどちらかをCastすることで、必要なデータを取得する。
        /// </summary>
        public GoodsType GoodsType { get; private set; }

        /// <summary>
        /// ドロップアイテムのID
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// ドロップする個数.
        /// </summary>
        public int Count { get; private set; }
        /// <summary>
        /// ドロップ率. 0.01 ~ 1.0
        /// </summary>
        public float DropRate { get; private set; }

        public DropItemRarity Rarity { get; private set; }

        /// <summary>
        /// Looks up the effect prefab for this item's Rarity through the BattleController
        /// singleton.
        /// </summary>
        public GameObject LoadPrefab()
        {
            var itemPrefab = SingletonMonoBehaviour<BattleController>.Instance
                .EffectLayerController
                .GetDropEffectPrefab(Rarity);
            // Unity's overloaded != treats a destroyed object as null, so a destroyed prefab comes
            // back as a plain C# null.
            return itemPrefab != null ? itemPrefab : null;
        }
    }
}
