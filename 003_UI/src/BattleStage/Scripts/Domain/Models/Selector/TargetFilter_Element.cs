/*
 * A JSON-configured target filter that keeps only units whose master-data element appears in a
 * list parsed from a '|'-separated string.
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
    /// 属性で対象を絞り込む。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetFilter_Element : ITargetFilter, IJsonInitializable, IDebugDescriptable
    {
        #region 定数

        public const string JN_ELEMENTS = "elements";

        /// <summary>
        /// Separates the element names in the "elements" argument.
        /// </summary>
        public const char ELEMENT_SEPARATOR = '|';

        #endregion

        #region フィールド

        [Show]
        List<Element> _elements;

        #endregion

        #region JSON 初期化

        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];
            // Replaces the whole element list on every Initialize.
            _elements = ParseElements(args[JN_ELEMENTS].Value);
        }

        List<Element> ParseElements(string joinedNames)
        {
            // Splits the joined names on the separator and parses each into Element, materialising
            // the result as a list.
            return EnumExtensions.SplitAndParse<Element>(joinedNames, ELEMENT_SEPARATOR, true).ToList();
        }

        #endregion

        #region フィルタ処理

        public IEnumerable<CharacterUnit> Filter(IEnumerable<CharacterUnit> input)
        {
            // Input order is kept, and an empty element list filters out every unit.
            return input.Where(x => _elements.Contains(x.MasterData.Element));
        }

        #endregion

        #region デバッグ

        public string DebugDescription => ToString();

        #endregion
    }
}
