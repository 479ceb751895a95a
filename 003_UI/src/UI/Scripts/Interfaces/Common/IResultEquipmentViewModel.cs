/*
 * Declares an equipment result entry: DropItemRarity, name and obtained count, then three effect
 * slots (main, sub, random), each a name string paired with an integer value, and an equipment
 * thumbnail view model.
 */
using BattleStage.Scripts.Domain.Item;
using UI.Scripts.Interfaces.Equipment;

namespace UI.Scripts.Interfaces.Common
{
    public interface IResultEquipmentViewModel
    {
        DropItemRarity Rarity { get; }
        string EquipmentName { get; }
        int GotCount { get; }
        string MainEffectName { get; }
        int MainEffectValue { get; }
        string SubEffectName { get; }
        int SubEffectValue { get; }
        string RandomEffectName { get; }
        int RandomEffectValue { get; }
        ICommonEquipmentThumbnailViewModel ThumbnailViewModel { get; }
    }
}
