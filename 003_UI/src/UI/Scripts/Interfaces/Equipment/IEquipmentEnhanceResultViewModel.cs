/*
 * Declares the enhance-result view model: resource ID, EnhanceResultState, material thumbnail IDs
 * as a read-only string collection, the parameters view model, OK and skip handlers, and an
 * EquipmentExperienceRow table.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Program.Scripts.Domains.Equipment.Table;

namespace UI.Scripts.Interfaces.Equipment
{
    public interface IEquipmentEnhanceResultViewModel
    {
        string ResourceID { get; }
        UIEnum.EnhanceResultState EnhanceResult { get; }
        ReadOnlyCollection<string> MaterialEquipmentThumbnail { get; }
        IEquipmentEnhanceResultParametersViewModel EquipmentEnhanceResultParametersViewModel { get; }
        /// Okボタンを押したとき
        void OnOkButton();
        /// Skipボタンを押したとき
        void OnSkipButton();

        /// 経験値テーブル / EXP表
        List<EquipmentExperienceRow> EXPTable { get; }
    }
}
