/*
 * Fetches equipment enhancement tables from IEquipmentEnhanceHttp without caching: experience rows
 * for a valuation, enhancement cost rows and experience-as-material rows.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment.Table;
using Program.Scripts.Infrastructures.Http.Equipment;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Equipment
{
    public class EquipmentEnhanceLoader
    {
        private readonly IEquipmentEnhanceHttp _equipmentEnhanceHttp;

        public EquipmentEnhanceLoader(IEquipmentEnhanceHttp enhanceHttp)
        {
            this._equipmentEnhanceHttp = enhanceHttp;
        }

        /// <summary>
        /// Only this table takes a parameter. The valuation is forwarded unchanged, so each
        /// distinct value is a separate request.
        /// </summary>
        public IObservable<List<EquipmentExperienceRow>> GetExperienceTable(int valuation)
        {
            return this._equipmentEnhanceHttp.GetExperienceTable(valuation);
        }

        public IObservable<List<EquipmentEnhancementCostRow>> GetExpCostTable()
        {
            return this._equipmentEnhanceHttp.GetExpCostTable();
        }

        public IObservable<List<EquipmentExperienceAsMaterialRow>> GetMaterialExperienceTable()
        {
            return this._equipmentEnhanceHttp.GetMaterialExperienceTable();
        }
    }
}
