/*
 * A JSON-configured target filter that reads an element list and a count, then hands the input to
 * BattleHelper.SelectWithPrioritiesHate. The predicate it passes marks units whose element is in
 * the list.
 */
using BattleStage.Scripts.Domain.BattleUnit;
using Program.Scripts.Extensions;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Selector
{
    /// <summary>
    /// 属性が指定してある順番で対象を絞り込む。ヘイト考慮あり。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetFilter_ElementPriorityOrder : ITargetFilter, IJsonInitializable, IDebugDescriptable
    {
        #region 定数

        public const string JN_PRIORITIES = "priorities";

        /// <summary>
        /// Separates the element names in the "priorities" argument.
        /// </summary>
        public const char ELEMENT_SEPARATOR = '|';

        public const string JN_COUNT = "count";

        #endregion

        #region フィールド

        [Show]
        List<Element> _priorities;

        [Show]
        int _count = 1;

        #endregion

        #region JSON 初期化

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            _priorities = ParseElements(args[JN_PRIORITIES].Value);
            // Replaces the default count of 1 with the "count" argument.
            _count = args[JN_COUNT].AsInt;
        }

        List<Element> ParseElements(string joinedNames)
        {
            return EnumExtensions.SplitAndParse<Element>(joinedNames, ELEMENT_SEPARATOR, true).ToList();
        }

        #endregion

        #region フィルタ処理

        public IEnumerable<CharacterUnit> Filter(IEnumerable<CharacterUnit> input)
        {
            // The predicate only tests membership in _priorities, not position in it. Choosing the
            // units and applying the count limit happen inside SelectWithPrioritiesHate.
            return BattleHelper.SelectWithPrioritiesHate(input, x => _priorities.Any(e => e == x.MasterData.Element), _count);
        }

        #endregion

        #region デバッグ

        public string DebugDescription => ToString();

        #endregion
    }
}
