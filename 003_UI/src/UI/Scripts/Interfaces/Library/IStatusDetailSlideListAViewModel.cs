/*
 * Bundles what a status detail slide renders: a parameter list view model, equipment set
 * thumbnails with a ShowEquipSetList flag beside them, skill lists grouped under int keys in
 * ParameterSkillMap, and a separate FirstSkillListParams list.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Equipment;

namespace UI.Scripts.Interfaces.Library
{
    //ステータス画面のパラメータの表示
    public interface IStatusDetailSlideListAViewModel
    {
        IParametersListLibraryViewModel ParametersListLibraryViewModel { get; }
        List<ICommonEquipmentThumbnailViewModel> EquipSetListParam { get; }
        bool ShowEquipSetList { get; }
        Dictionary<int, List<ISkillListViewModel>> ParameterSkillMap { get; }
        List<ISkillListViewModel> FirstSkillListParams { get; }
        
    }
}
