/*
 * First detail slide: a stat sheet, equipment thumbnails with a flag for showing them, and skill
 * rows.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Equipment;

namespace UI.Scripts.Interfaces.Character
{
    public interface IStatusDetailSlideListAViewModel
    {
        IParametersListViewModel ParametersListViewModel { get; }

        List<ICommonEquipmentThumbnailViewModel> EquipSetListParam { get; }

        bool ShowEquipSetList { get; }

        List<ISkillListViewModel> SkillListParams { get; }
    }
}
