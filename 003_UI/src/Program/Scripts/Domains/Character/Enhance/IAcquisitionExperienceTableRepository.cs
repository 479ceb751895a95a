using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Character.Enhance
{
    /// <summary>
    /// 獲得経験値に関するテーブルのリポジトリインターフェース
    /// </summary>
    public interface IAcquisitionExperienceTableRepository
    {
        /// <summary>
        /// 獲得経験値テーブルのデータを取得する
        /// </summary>
        IObservable<List<AcquisitionExperienceTable>> GetAcquisitionExperienceTable();
    }
}
