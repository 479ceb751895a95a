/*
 * Counts the operator's fellow-party units that carry a persistent state in at least one
 * configured category, then compares that count with a threshold. Initialize reads the count, the
 * comparison word and a '|'-joined category list, then builds a count delegate and a unit filter.
 * Unlike the other testers here, the party is fixed to the fellow party of the current skill's
 * operator. Any comparison word other than "以上" or "以下" makes Test return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using Program.Scripts.Extensions;
using SimpleJSON;
using Vexe.Runtime.Types;
using DebugLogger = BattleStage.Scripts.Debug.DebugLogger;

namespace BattleStage.Scripts.Domain.Models.SituationTester
{
    /// <summary>
    /// 弱体状態の人数を参照する条件判定
    /// </summary>
    public class Situation_WeakenUnit : ISituationTester
    {
        public const string JN_COUNT = "count";
        public const string JN_CONDITION = "condition";
        public const string JN_CATEGORY = "categories";
        public const char CATEGORY_SEPARATOR = '|';
        [UnityEngine.SerializeField]
        private int _count;

        [Show]
        private StringTagCollection _categories;

        [Show]
        [UnityEngine.SerializeField]
        private Func<IEnumerable<CharacterUnit>,bool> _countConditionFilter;
        private Func<Party, IEnumerable<CharacterUnit>> _affectedUnitFilter;

        private const string GREATER_OR_EQUAL = "以上";
        private const string LESSER_OR_EQUAL = "以下";


        public void Initialize(JSONNode node)
        {
            var args = node["arguments"];

            _count = args[JN_COUNT].AsInt;
            string cond = args[JN_CONDITION].Value;
            SetAffectedCondition(cond);
            // Category names are wrapped in a StringTagCollection so HasAny can match them against
            // each effect set's tags.
            _categories = new StringTagCollection(ParseCategoryTags(args[JN_CATEGORY].Value));
            // A unit passes if any one of its persistent effects carries any one of the configured
            // tags; one match is enough.
            _affectedUnitFilter = (fellowParty) => fellowParty.GetAllUnits().Where(x =>
            {
                var effectList = x.Status.PersistentStateCollection.GetEffectList();
                return effectList.Any(state => state.EffectSet.CategoryTags.HasAny(_categories.GetAll()));
            });
        }

        IEnumerable<string> ParseCategoryTags(string joinedString)
        {
            // Empty entries are dropped, so "a||b|" yields two tags and an empty string yields
            // none.
            return joinedString.Split(new[] { CATEGORY_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
        }

        void SetAffectedCondition(string condition)
        {
            switch (condition)
            {
                case GREATER_OR_EQUAL:
                    _countConditionFilter = (x) => x.Count() >= _count;
                    break;
                case LESSER_OR_EQUAL:
                    _countConditionFilter = (x) => x.Count() <= _count;
                    break;
                default:
                    // An unknown or missing condition word makes Test always false instead of
                    // leaving the delegate unset.
                    _countConditionFilter = (x) => false;
                    break;
            }
        }

        public bool Test(Core.TurnSituation situation)
        {
            // The party is always the operator's fellow party; there is no party argument.
            Party party = situation.CurrentSkillSitutation.Operator.FellowParty;
            IEnumerable<CharacterUnit> units = _affectedUnitFilter(party);

            var result = _countConditionFilter(units);

            return result;
        }

        public string DebugDescription { get { return this.ToString(); } }
    }
}
