/*
 * Equipment detail in the library: image and grade icon IDs, name, type, a main effect text with
 * its min and max, a sub effect with one value, and a description.
 */
using Program.Scripts.Domains.Equipment;

namespace UI.Scripts.Interfaces.Library
{
    public interface ILibraryEquipmentDetailViewModel
    {
        string EquipmentImageID { get; }
        int GradeIconID { get; }
        string EquipmentName { get; }
        EquipType EquipType { get; }
        string MainEffectText { get; }
        int MainEffectMin { get; }
        int MainEffectMax { get; }
        string SubEffectText { get; }
        int SubEffectValue { get; }
        string DescriptionText { get; }
    }
}
