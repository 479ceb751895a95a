/*
 * Immutable requirement for one evolution material. ItemMasterId matches owned items by ID, IconId
 * feeds the icon list, and Amount is the count compared against an owned item's Count.
 */
namespace Program.Scripts.Domains.Character.Evolution
{
    public class EvolutionMaterial
    {
        public EvolutionMaterial(int itemMasterId, string name, string description, string iconId, int amount)
        {
            ItemMasterId = itemMasterId;
            Name = name;
            Description = description;
            IconId = iconId;
            Amount = amount;
        }

        public int ItemMasterId { get; }
        public string Name { get; }
        public string Description { get; }
        public string IconId { get; }
        public int Amount { get; }
    }
}
