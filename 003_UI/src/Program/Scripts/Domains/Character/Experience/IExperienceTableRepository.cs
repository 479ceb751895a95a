using System.Collections.Generic;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Master;
using UniRx;

namespace Program.Scripts.Domains.Character.Experience
{
    /// <summary>
    /// キャラクターレベルごとの経験値テーブルレポジトリ
    /// </summary>
    public interface IExperienceTableRepository
    {
        /// <summary>
        /// 経験値テーブルのデータを取得する。
        /// 経験値テーブル
        /// Key：UnitLevelID Value：CharacterLevelParameter
        /// </summary>
        IObservable<CharacterExperienceTable> GetExperienceTable(Grade grade);

        /// <summary>
        /// 経験値テーブルのデータを取得する。
        /// 経験値テーブル
        /// Key：UnitLevelID Value：CharacterLevelParameter
        /// </summary>
        IObservable<List<CharacterExperienceTable>> GetExperienceTable();
    }
}
