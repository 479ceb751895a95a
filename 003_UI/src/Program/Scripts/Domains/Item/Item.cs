/*
 * An owned item: a count and an end date layered on MasterData. Its id, name, description, rarity,
 * category and resource id are read from the master on every access.
 */
using System;
using Program.Scripts.Domains.GachaCategory;

namespace Program.Scripts.Domains.Item
{
    public class Item : IGachaContent
    {
        /// <summary>
        /// The master is never null-checked, so a null master makes every property below throw.
        /// </summary>
        private readonly MasterData _master;
        public uint Count { get; }
        public DateTime EndDate { get; }

        public Item(MasterData masterData, uint count, DateTime endDate)
        {
            _master = masterData;
            Count = count;
            EndDate = endDate;
        }
    
        /// <summary>
        /// This overload leaves Count at 0.
        /// </summary>
        public Item(
            MasterData masterData,
            DateTime endDate)
        {
            _master = masterData;
            EndDate = endDate;
        }

        public int Rarity => _master.Rarity;

        public int ID => _master.ID;

        public UI.Scripts.UIEnum.ItemType ItemType => _master.ItemType;

        public Category Category => _master.Category;

        public string ResourceID => _master.ResourceID.Value;

        public string Name => _master.Name;

        public string Description => _master.Description;
    }
}
