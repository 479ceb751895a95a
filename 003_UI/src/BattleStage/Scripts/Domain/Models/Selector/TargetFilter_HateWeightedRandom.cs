/*
 * Draws _count units from the input by hate-weighted random choice. After reading the count from
 * the node's arguments, it hands the work to BattleHelper.SelectWithHate.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models.Selector
{
    /// <summary>
    /// 絞り込み対象のキャラクターリストから、ヘイト値に重みづけしたランダムで指定数選出します。
    /// 例えば、入力が A,B,C (ヘイトがそれぞれ 10,50,100) で 2 体選出するなら、A,B,C の出現確率は 10:50:100。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetFilter_HateWeightedRandom : ITargetFilter
    {
        public const string JN_COUNT = "count";

        /// <summary>
        /// Defaults to one draw, but Initialize overwrites it with the configured value.
        /// </summary>
        [SerializeField] private int _count = 1;

        /// <summary>
        /// 初期化時に設定ファイルを読んで調整します。
        /// </summary>
        /// <param name="node"></param>
        public void Initialize(JSONNode node)
        {
            JSONNode args = node["arguments"];
            this._count = args[JN_COUNT].AsInt;
        }

        public IEnumerable<CharacterUnit> Filter(IEnumerable<CharacterUnit> input)
        {
            // input が候補者に抜粋されていることを想定
            // 本処理は、主にスキルターゲットを選出するために使われる
            // i.e. 自分に敵対するユニットから、ヘイトに重み付けしたランダムで抽選する
            return BattleHelper.SelectWithHate(input.ToList(), _count);
        }


        public string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
