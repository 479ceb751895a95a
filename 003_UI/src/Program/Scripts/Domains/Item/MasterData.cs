/*
 * Description of an item type: id, resource id, name, description, category and rarity, all fixed
 * at construction. Rarity defaults to 0 when it is omitted.
 */
namespace Program.Scripts.Domains.Item
{
    public class MasterData
    {
        public MasterData(
            int id,
            ResourceID resourceId,
            string name,
            string description,
            Category category,
            int rarity = 0)
        {
            ID = id;
            ResourceID = resourceId;
            Name = name;
            Description = description;
            Category = category;
            Rarity = rarity;
        }
        
        public int ID { get; }

        /// <summary>
        /// Derived from Category through ToUIEnum on every read, so it always agrees with Category.
        /// </summary>
        public UI.Scripts.UIEnum.ItemType ItemType => Category.ToUIEnum();

        public ResourceID ResourceID { get; }

        public string Name { get; }

        public string Description { get; }

        public Category Category { get; }

        public int Rarity { get; }
    }
}
