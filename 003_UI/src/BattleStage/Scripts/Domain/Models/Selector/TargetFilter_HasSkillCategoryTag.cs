using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.Selector
{
    /// <summary>
    /// 特定の効果カテゴリタグを持つバフ/デバフを持つキャラクターを選出します。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetFilter_HasSkillCategoryTag : ITargetFilter
    {
        #region fields

        public const string JN_CATEGORY = "categories";
        public const char PHASE_SEPARATOR = '|';

        [Show] private StringTagCollection _categories;

        #endregion

        #region public methods

        /// <summary>
        /// Categories are read from "arguments.categories" as one string joined by '|'. Empty
        /// segments are discarded, so "a||b|" gives the tags a and b.
        /// </summary>
        public void Initialize(JSONNode node)
        {
            JSONNode args = node["arguments"];
            _categories = new StringTagCollection(ParseCategoryTags(args[JN_CATEGORY].Value));
        }


        IEnumerable<string> ParseCategoryTags(string joinedString)
        {
            return joinedString.Split(new[] {PHASE_SEPARATOR}, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Keeps a unit when any one of its persistent effects carries any one of the configured
        /// tags. With no tags configured, or with null input, this returns an empty sequence,
        /// so later filters receive no targets.
        /// </summary>
        public IEnumerable<CharacterUnit> Filter(IEnumerable<CharacterUnit> input)
        {
            if (_categories.IsEmpty) return Enumerable.Empty<CharacterUnit>();
            if (input == null) return Enumerable.Empty<CharacterUnit>();
            IEnumerable<CharacterUnit> matched =
                input.Where(x => x.Status.PersistentStateCollection.GetEffectList().Any(
                                     state =>
                                         state.EffectSet.CategoryTags.HasAny(_categories.GetAll()
                                             )));
            return matched;
        }

        #endregion
    

        public string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
