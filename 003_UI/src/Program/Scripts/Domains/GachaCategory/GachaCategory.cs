/*
 * Describes one gacha category: its purchasable Gacha entries, its validity period, its resource
 * ids and the goods it can yield with their rates. The constructor derives OneButtonGroup from the
 * entries and builds GoodsTypes with one entry per goods element. GetGachaByTimesType chooses
 * which Gacha entry applies to a draw type. It prefers the first entry of that type that has not
 * hit its max count and otherwise falls back to the last entry of that type. AddConsumedTimes
 * relies on that choice to bump the right entry's counter. GachaGoods wraps one content object
 * with a pick-up flag and reports its goods type from its runtime type.
 */
namespace Program.Scripts.Domains.GachaCategory
{
    using Program.Scripts.Domains.Base;
    using Program.Scripts.Domains.Character;
    using Program.Scripts.Domains.Equipment;
    using Program.Scripts.Domains.Gacha;
    using Program.Scripts.Domains.Item;
    using System.Collections.Generic;
    using System.Linq;
    using UI.Scripts.UIEnum;
    using Program.Scripts.Utils;
    using System;

    public class GachaCategory
    {
        public GachaCategory(
            List<Gacha> gachas,
            PeriodDateTime periodDateTime,
            int gachaCategoryId,
            string resourceId,
            string resourceGachaVisualId,
            string emissionRateId,
            List<GachaGoods<Character>> characterGoodsList,
            List<GachaGoods<Equipment>> equipmentGoodsList,
            List<GachaGoods<Item>> itemGoodsList,
            float[] rates
            )
        {
            // True when there is exactly one gacha, or when no gacha has NumberAllowForBuy equal
            // to -1. For example, limits of 10 and -1 give false, and limits of 10 and 3 give
            // true. An empty list also gives true, because All is true on an empty sequence.
            this.OneButtonGroup = gachas.Count == 1 ||  gachas.All(d => d.NumberAllowForBuy != -1);
            this.Gachas = gachas;
            this.PeriodDateTime = periodDateTime;
            this.GachaCategoryId = new ID(gachaCategoryId);
            this.ResourceID = resourceId;
            this.ResourceGachaVisualID = resourceGachaVisualId;
            this.EmissionRateId = emissionRateId;
            this.CharacterGoodsList = characterGoodsList;
            this.EquipmentGoodsList = equipmentGoodsList;
            this.ItemGoodsList = itemGoodsList;
            this.Rates = rates;
            // GoodsTypes gets one entry per goods element, not one per distinct type. Characters
            // come first, then equipment, then items. For example, 2 characters and 3 items give
            // [Character, Character, Item, Item, Item]. A null or empty list adds nothing.
            this.GoodsTypes = new List<GoodsType>();
            if (this.CharacterGoodsList != null && this.CharacterGoodsList.Count > 0) 
            {
                this.CharacterGoodsList.ForEach(d => this.GoodsTypes.Add(GoodsType.Character));
            }
            if (this.EquipmentGoodsList != null && this.EquipmentGoodsList.Count > 0)
            {
                this.EquipmentGoodsList.ForEach(d => this.GoodsTypes.Add(GoodsType.Equipment));
            }
            if (this.ItemGoodsList != null && this.ItemGoodsList.Count > 0)
            {
                this.ItemGoodsList.ForEach(d => this.GoodsTypes.Add(GoodsType.Item));
            }
        }

        public ID GachaCategoryId { get; }

        /// <summary>
        /// Public mutable field. GetGachaByTimesType searches it in list order, so the order of
        /// entries decides which one is picked first.
        /// </summary>
        public List<Gacha> Gachas;

        public string ResourceID { get; }

        public string ResourceGachaVisualID { get; }

        public string EmissionRateId { get; }

        public List<GachaGoods<Character>> CharacterGoodsList { get; }

        public List<GachaGoods<Equipment>> EquipmentGoodsList { get; }

        public List<GachaGoods<Item>> ItemGoodsList { get; }

        public List<GoodsType> GoodsTypes;

        public float[] Rates;

        public PeriodDateTime PeriodDateTime { get; }

        public bool OneButtonGroup { get; }

        /// <summary>
        /// 石(Paid or Devはジェムと呼称)を利用するガチャに該当するガチャがあるかどうか
        /// </summary>
        public bool ContainsCurrencyGacha()
        {
            return this.Gachas.Any(gacha => gacha.IsCurrencyGacha());
        }

        /// <summary>
        /// 消費回数をプラスする
        /// </summary>
        public void AddConsumedTimes(GachaTimesType gachaTimesType)
        {
            // Changes the Gacha object that the current selection returns. Once that entry reaches
            // its max count, a later call can select the next non-maxed entry of the same type.
            // Throws InvalidOperationException whenever GetGachaByTimesType finds nothing.
            var gacha = GetGachaByTimesType(gachaTimesType);
            gacha.ConsumedTimes++;
        }

        /// <summary>
        /// 指定したタイプのガチャを返す
        /// </summary>
        public Gacha GetGachaByTimesType(GachaTimesType gachaTimesType)
        {
            Gacha gacha = null;
            switch (gachaTimesType)
            {
                case GachaTimesType.Single:

                    // Single does not filter by kind: it takes the first entry of any kind that is
                    // not maxed. If all entries are maxed, it returns the last entry. For [A
                    // maxed, B open] it returns B, and for [A maxed, B maxed] it returns B.
                    gacha = this.Gachas.FirstOrDefault(_gacha => !_gacha.IsConsumedMaxCount());
                    if (gacha == null)
                    {
                        gacha = this.Gachas.LastOrDefault();
                    }

                    break;

                case GachaTimesType.Continuity:

                    // Same rule as Single, but only among entries where IsContinuity is true.
                    // OneShot below does the same with IsOneShot.
                    gacha = this.Gachas.FirstOrDefault(_gacha => _gacha.IsContinuity() && !_gacha.IsConsumedMaxCount());
                    if (gacha == null)
                    {
                        gacha = this.Gachas.LastOrDefault(_gacha => _gacha.IsContinuity());
                    }

                    break;
                case GachaTimesType.OneShot:

                    gacha = this.Gachas.FirstOrDefault(_gacha => _gacha.IsOneShot() && !_gacha.IsConsumedMaxCount());
                    if (gacha == null)
                    {
                        gacha = this.Gachas.LastOrDefault(_gacha => _gacha.IsOneShot());
                    }
                    break;
            }

            // Reached when the list has no entry of the requested kind, when Gachas is empty, or
            // when gachaTimesType matches no case.
            if (gacha == null)
            {
                throw new System.InvalidOperationException($"指定したタイプのガチャが見つかりません。 gachaCategoryID = {this.GachaCategoryId.Value}, timesType={gachaTimesType}");
            }

            return gacha;
        }

        /// <summary>
        /// 期限判定をする
        /// </summary>
        public bool IsExpired()
        {
            return this.PeriodDateTime.IsExpired;
        }
    }

    /// <summary>
    /// ガチャで扱うコンテンツ商品
    /// </summary>
    public class GachaGoods<T> where T : IGachaContent
    {
        public GachaGoods(T content, bool isPickUp = false)
        {
            this.Content = content;
            this.IsPickUp = isPickUp;
        }

        public bool IsPickUp { get; }
        public T Content { get; }

        /// <summary>
        /// Checked in the order Item, Equipment, Character. Any other IGachaContent implementation
        /// throws InvalidOperationException naming the runtime type.
        /// </summary>
        public GoodsType GoodsType
        {
            get
            {
                if (this.Content is Item)
                {
                    return GoodsType.Item;
                }
                if (this.Content is Equipment)
                {
                    return GoodsType.Equipment;
                }
                if (this.Content is Character)
                {
                    return GoodsType.Character;
                }

                throw new InvalidOperationException("処理の定義されていないガチャの内容物のタイプです: " + this.Content.GetType());
            }
        }
    }

    /// <summary>
    /// Category identifier wrapped in IntValueObject. It is a separate type from the GameUser
    /// namespace's ID.
    /// </summary>
    public class ID : IntValueObject
    {
        public ID(int id) : base(id) { }
    }
}
