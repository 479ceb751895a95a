using System.Collections.Generic;
using Program.Scripts.Domains.Character.Status;
using UniRx;

namespace Program.Scripts.Domains.Character.Enhance
{
    /// <summary>
    /// 獲得経験値に関するテーブルのデータロジックインターフェース
    /// </summary>
    public interface IAcquisitionExperienceTableDataStore
    {
        /// <summary>
        /// 獲得経験値テーブルのデータを取得する
        /// </summary>
        IObservable<long> GetAcquisitionExperienceTable(int grade, MaterialType materialType, bool isSameElement);
        
        /// <summary>
        ///　獲得経験値テーブルのデータを取得する
        /// </summary>
        IObservable<List<AcquisitionExperienceTable>> GetAcquisitionExperienceTable();
    }
}
