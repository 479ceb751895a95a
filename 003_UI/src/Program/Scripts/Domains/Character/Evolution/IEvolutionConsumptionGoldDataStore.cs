using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Character.Evolution
{
    /// <summary>
    /// 進化時の消費ゴールドのテーブルのデータロジックインターフェース
    /// </summary>
    public interface IEvolutionConsumptionGoldDataStore
    {
        /// <summary>
        /// 進化時の消費ゴールドのテーブルを取得する
        /// </summary>
        IObservable<List<EvolutionConsumptionGold>> GetEvolutionConsumptionGold();
    }
}
