/*
 * Fetches three equipment tables as UniRx observable lists of row types; only the experience table
 * takes an argument, an int valuation.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Equipment.Table;

namespace Program.Scripts.Infrastructures.Http.Equipment
{
    public interface IEquipmentEnhanceHttp
    {
        IObservable<List<EquipmentExperienceRow>> GetExperienceTable(int valuation);
        IObservable<List<EquipmentEnhancementCostRow>> GetExpCostTable();
        IObservable<List<EquipmentExperienceAsMaterialRow>> GetMaterialExperienceTable();
    }
}
