/*
 * Extends the item display with present type, grade, character type and equipment type, so one
 * shape can describe a present of any kind. PresentType is named in full from the Present domain.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;

namespace UI.Scripts.Interfaces.Parts
{
    public interface IPresentViewModel : IItemViewModel
    {
        Program.Scripts.Domains.Present.PresentContent.PresentType PresentType { get; }
        int Grade { get; }
        CharacterType CharacterType { get; }
        EquipType EquipType { get; }
    }
}
