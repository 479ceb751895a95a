/*
 * Supplies the three tables that equipment enhancement uses, each as an observable list of rows:
 * the experience table for a given valuation, the enhancement cost table, and the material
 * experience table.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Equipment.Table
{
    public interface IEquipmentEnhanceRepository
    {
        /// <summary>
        /// 装備品の強化に関わる「経験値テーブル」を作成して返す
        /// </summary>
        IObservable<List<EquipmentExperienceRow>> GetExperienceTable(int valuation);

        /// <summary>
        /// 装備品の強化に関わる「強化費テーブル」を作成して返す
        /// </summary>
        IObservable<List<EquipmentEnhancementCostRow>> GetExpCostTable();
        
        /// <summary>
        /// 装備品の強化に関わる「素材経験値テーブル」を作成して返す
        /// </summary>
        IObservable<List<EquipmentExperienceAsMaterialRow>> GetMaterialExperienceTable();
    }
}
