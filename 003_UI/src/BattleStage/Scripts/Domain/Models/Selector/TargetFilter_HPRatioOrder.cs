/*
 * Ranks the incoming units by HP divided by MaxHP and keeps only the first _count of that ranking.
 * Initialize reads the direction flag and the count. Filter sorts descending when _fromHighest is
 * true and ascending otherwise.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Selector
{
    /// <summary>
    /// 絞り込み対象のキャラクターリストを、体力割合で順位付けし、特定の順位以下は削除します。
    /// テンプレート段階の状態値を見ているので、バフ効果の値は反映されないことに注意です。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetFilter_HPRatioOrder : ITargetFilter
    {
        # region Fields

        public const string JN_FROM_HIGHEST = "fromHighest";
        public const string JN_COUNT = "count";

        [Show] private bool _fromHighest;

        // floatにすると、NumericField で上下ボタンを設置できないので、おとなしく int で対応する

        [Show] private int _count = 0;

        #endregion

        #region public methods

        /// <summary>
        /// 初期化時に設定ファイルを読んで調整します。
        /// </summary>
        /// <param name="node"></param>
        public void Initialize(JSONNode node)
        {
            JSONNode args = node["arguments"];
            _fromHighest = args[JN_FROM_HIGHEST].AsBool;
            _count = args[JN_COUNT].AsInt;
        }

        public IEnumerable<CharacterUnit> Filter(IEnumerable<CharacterUnit> input)
        {
            // OrderBy and OrderByDescending are stable, so units with equal quotients keep their
            // input order. Example: quotients 0.2, 0.9 and 0.5 with _fromHighest true and _count 2
            // yield 0.9 then 0.5.
            IOrderedEnumerable<CharacterUnit> sortedInput = _fromHighest
                ? input.OrderByDescending(x => x.Status.HP.Value/x.Status.MaxHP.Value)
                : input.OrderBy(x => x.Status.HP.Value/x.Status.MaxHP.Value);
            // A _count of zero or less yields an empty sequence, and a count above the input size
            // returns every unit.
            return sortedInput.Take(_count);
        }

        #endregion
    

        public string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
