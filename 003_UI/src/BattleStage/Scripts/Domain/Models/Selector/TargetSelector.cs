/*
 * Produces skill targets by asking an ITargetSource for candidates relative to the skill owner,
 * then passing them through an ordered list of ITargetFilter steps. Select returns the filtered
 * result as is. SelectForCounter does the same and then makes sure the counter target appears in
 * the result. The source and the filter list are fixed at construction.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Selector
{
    /// <summary>
    /// カレントターン(BattleController.GetCurrentTurn() で取得できるもの)でターゲットされるキャラクターを選びます。
    /// スキル実行時に使用することを想定しています。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetSelector : IDebugDescriptable
    {
        #region fields

        [Show] private readonly ITargetSource _source;
        [Show] private readonly List<ITargetFilter> _list;

        #endregion

        #region Public methods
        /// <summary>
        /// Source から候補者を抽出し、フィルターをかけた結果を返します
        /// </summary>
        /// <param name="source">スキルターゲット候補の元</param>
        /// <param name="filters">ターゲット候補の絞り込み指示</param>
        /// <param name="description">ScheaLogディッスクリプション</param>
        public TargetSelector(ITargetSource source, IEnumerable<ITargetFilter> filters, string description = null)
        {
            this._source = source;
            // A null filter collection becomes an empty list, and Select then returns the source's
            // candidates unfiltered. A new List is built from filters, so later changes to the
            // caller's collection do not reach it.
            this._list = filters == null ? new List<ITargetFilter>() : new List<ITargetFilter>(filters);
        }

        #endregion

        #region IDescriptor implementation

        public IEnumerable<CharacterUnit> Select(CharacterUnit skillOwner)
        {
            // スキル対象は skillDeclarer を参照せずに、自己資源を参照して取得する。
            // 高速化は必須ではないので無視

            IEnumerable<CharacterUnit> selectedUnits = _source.GetSource(skillOwner);
            // Aggregate feeds the source output to the first filter and each filter's output to
            // the next, so order matters. Ranking first and then thresholding can keep fewer units
            // than thresholding first and then ranking.
            IEnumerable<CharacterUnit> refinedUnits = _list.Aggregate(selectedUnits, (a, b) => b.Filter(a));
            return refinedUnits;

        }

        /// <summary>
        /// カウンター用の候補者絞り込みロジック
        /// 本人が削除された場合、Index 0 にカウンタの元になった攻撃の対象を復元する
        /// </summary>
        /// <param name="skillOwner"></param>
        /// <param name="counterTarget"></param>
        /// <returns></returns>
        public IEnumerable<CharacterUnit> SelectForCounter(CharacterUnit skillOwner, CharacterUnit counterTarget)
        {
            IEnumerable<CharacterUnit> selectedUnits = _source.GetSource(skillOwner);
            var refinedUnitList = _list.Aggregate(selectedUnits, (a, b) => b.Filter(a)).ToList();
            // The result is materialised so that Count, Contains and index assignment work on it.
            // An empty result gives just the counter target.
            if (refinedUnitList.Count == 0)
            {
                return new[] {counterTarget};
            }
            if (refinedUnitList.Contains(counterTarget)) {
                return refinedUnitList;
            }
            
            // This overwrites rather than inserts, so the size stays the same: refined [A, B] with
            // counter target C gives [C, B].
            refinedUnitList[0] = counterTarget;
            return refinedUnitList;


        }

        public string DebugDescription
        {
            get { return ToString(); }
        }
    }

    #endregion
}
