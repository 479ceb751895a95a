/*
 * Declares a large equipment list entry: thumbnail, parameters, name text, a fixed-random-effect
 * flag and the obtained count as text.
 */
namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipmentListLargeViewModel
    {
        ICommonEquipmentThumbnailViewModel CommonThumbnailEquipmentViewModel { get; }
        IEquipmentParametersViewModel EquipParameters { get; }
        string EquipNameText { get; }
        bool IsFixedOfRandomEffect { get; }
        string EquipGetNumberText { get; }
    }
}
