/*
 * Rarity filter bands for the character library, starting at 1 and counting up to 5.
 */
namespace Program.Scripts.Domains.Library.Character.SortFilter.Filter
{
    /// <summary>
    /// 絞り込みでのレアリティ帯
    /// </summary>
    public enum RarityFilterType
    {
        Rarity1 = 1,
        Rarity2,
        Rarity3,
        Rarity4,
        Rarity5,
    }
}
