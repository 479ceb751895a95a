/*
 * Immutable material requirement that pairs an item ID and icon with the owned count and the
 * required count, all unsigned.
 */
using Program.Scripts.Domains.Item;

namespace Program.Scripts.Domains.Character.Evolution
{
    public class RequiredEvolutionMaterial
    {
        public RequiredEvolutionMaterial(ID id, uint iconID, uint count, uint requiredCount)
        {
            Id = id;
            IconID = iconID;
            Count = count;
            RequiredCount = requiredCount;
        }

        public ID Id { get; }

        public uint IconID { get; }

        public uint Count { get; }

        public uint RequiredCount { get; }

        /// <summary>
        /// Wraps the raw int id in an ID before constructing.
        /// </summary>
        public static RequiredEvolutionMaterial Make(int id, uint iconID, uint count, uint requiredCount)
        {
            return new RequiredEvolutionMaterial(new ID(id), iconID , count , requiredCount);
        }
    }
}
