/*
 * Extends the item display with present data. It uses the protected base constructor, fills icon,
 * name and amount from the PresentContent, and adds its type, grade, character type and equipment
 * type.
 */
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Present.PresentContent;
using UniRx;
using UI.Scripts.Interfaces.Parts;

namespace UI.Scripts.PageViewModels.PartsViewModels
{
    public class PresentViewModel : ItemViewModel, IPresentViewModel
    {
        public PresentViewModel(PresentContent present, bool isVisible = true)
        {
            Icon = new ImageViewModel(present.ResourceID);
            Name = present.Name;
            Amount = present.Amount;
            PresentType = present.Type;
            Grade = present.Grade;
            CharacterType = present.CharaType;
            EquipType = present.EquipType;
            // Visibility comes from the argument, not from the content, and defaults to true.
            IsVisible = isVisible;
        }

        public PresentType PresentType { get; private set; }
        public int Grade { get; private set; }
        public CharacterType CharacterType { get; private set; }
        public EquipType EquipType { get; private set; }
    }
}
