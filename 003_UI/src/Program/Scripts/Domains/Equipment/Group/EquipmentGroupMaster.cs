/*
 * Holds master data for one equipment group in get-only properties assigned once by the
 * constructor, so none can be reassigned after creation; ToString renders a subset of the values
 * as one line of text.
 */
using System;

namespace Program.Scripts.Domains.Equipment.Group
{
    /// <summary>
    /// 装備品グループのマスタデータ。
    /// </summary>
    public class EquipmentGroupMaster
    {
        public GroupID ID { get; }
        public string Name { get; }
        public string Yomi { get; }
        public Rarity Rarity { get; }
        public Valuation Valuation { get; }
        public uint MaxLevel { get; }
        public string Site { get; }
        public MainEffectMaster MainEffectMaster { get; }

        public SubEffectMaster SubEffectMaster { get; }
        public string FlavorText { get; }
        public PublishedAt PublishedAt { get; }
        public string ResourceID { get; }
        public bool IsMaterial { get; }
        public SaleInfo SaleInfo { get; }

        /// <summary>
        /// Nine placeholders, {0} to {8}, are filled in order by the arguments in ToString; the
        /// leading space separates this text from the type name.
        /// </summary>
        const string FORMAT =
            " 装備品グループマスタ (ID: {0}, Name: {1}, Rarity: {2}, MaxLevel: {3}, Site: {4}, MainEffectMaster.Type: {5}, SubEffectMaster.ID: {6} IsMaterial: {7} FlavorText: {8})";

        /// <summary>
        /// Valuation is the only optional parameter and defaults to null, so callers that omit it
        /// get a group with no Valuation.
        /// </summary>
        public EquipmentGroupMaster(
            GroupID id,
            string name,
            string yomi,
            Rarity rarity,
            uint maxLevel,
            string site,
            MainEffectMaster mainEffectMaster,
            SubEffectMaster subEffectMaster,
            string flavorText,
            PublishedAt publishedAt,
            string resourceID,
            bool isMaterial,
            SaleInfo saleInfo,
            Valuation valuation = null)
        {
            ID = id;
            Name = name;
            Yomi = yomi;
            Rarity = rarity;
            Valuation = valuation;
            MaxLevel = maxLevel;
            Site = site;
            MainEffectMaster = mainEffectMaster;
            SubEffectMaster = subEffectMaster;
            FlavorText = flavorText;
            PublishedAt = publishedAt;
            ResourceID = resourceID;
            IsMaterial = isMaterial;
            SaleInfo = saleInfo;
        }

        public override string ToString()
        {
            // base.ToString() is object's, which gives the full type name. ID, Rarity,
            // MainEffectMaster, SubEffectMaster and its ID must be non-null or formatting throws;
            // Yomi, Valuation, PublishedAt, ResourceID and SaleInfo are not printed.
            return base.ToString() +
                   string.Format(FORMAT, ID.Value, Name, Rarity.Value, MaxLevel, Site, MainEffectMaster.Type,
                       SubEffectMaster.ID.Value, IsMaterial, FlavorText);
        }
    }
}
