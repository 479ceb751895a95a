using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Character.Evolution
{
    /// <summary>
    /// 進化時の消費ゴールドに関するテーブルのリポジトリインターフェース
    /// </summary>
    public interface IEvolutionConsumptionGoldRepository
    {
        /// <summary>
        /// 進化時の消費ゴールドのテーブルを取得する
        /// </summary>
        IObservable<List<EvolutionConsumptionGold>> GetEvolutionConsumptionGold();
    }
}
