/*
 * Read-only projection of an equipment library entry's group for the equipment detail popup; every
 * property reads through to the entry on each access, so nothing is cached.
 */
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Library.Equipment;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Library;

namespace UI.Scripts.PageViewModels.Library
{
    public class LibraryEquipmentDetailViewModel : ILibraryEquipmentDetailViewModel
    {
        private readonly EquipmentLibraryContent _content;

        public string EquipmentImageID => _content.EquipmentGroup.ResourceID;
        public int GradeIconID => _content.EquipmentGroup.Rarity.Value;
        public string EquipmentName => _content.EquipmentGroup.Name;
        public EquipType EquipType => _content.EquipmentGroup.MainEffectMaster.Type;
        /// <summary>
        /// Display text comes from the main-effect EquipType through ToDisplayName, not from the
        /// master data.
        /// </summary>
        public string MainEffectText => EquipType.ToDisplayName();
        /// <summary>
        /// The int cast drops any fractional part toward zero, so a minimum of 12.9 would show as
        /// 12; MainEffectMax and SubEffectValue do the same.
        /// </summary>
        public int MainEffectMin => (int)_content.EquipmentGroup.MainEffectMaster.MinValue;
        public int MainEffectMax => (int)_content.EquipmentGroup.MainEffectMaster.MaxValue;
        public string SubEffectText => _content.EquipmentGroup.SubEffectMaster.Name;
        public int SubEffectValue => (int)_content.EquipmentGroup.SubEffectMaster.Value;
        public string DescriptionText => _content.EquipmentGroup.FlavorText;
        public LibraryEquipmentDetailViewModel(EquipmentLibraryContent content)
        {
            _content = content;
        }
    }
}
