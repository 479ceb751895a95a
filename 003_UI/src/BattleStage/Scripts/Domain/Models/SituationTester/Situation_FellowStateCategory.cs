/*
 * Decides whether every chosen ally carries at least one persistent effect tagged with any
 * configured category. Initialize picks the allies to check, either the operator alone or its
 * fellow party minus the operator, and parses the tag list. Test runs that selection for the
 * current skill operator and applies the tag check to every selected unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Skill;
using BattleStage.Scripts.Domain.Models.Status;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UnityEngine;
using Vexe.Runtime.Types;

namespace BattleStage.Scripts.Domain.Models.SituationTester
{
    /// <summary>
    /// 味方の効果カテゴリを用いて状況判断する
    /// </summary>
    public class Situation_FellowStateCategory : ISituationTester
    {
        #region fields

        public const string JN_MYSEFT = "myseft";
        public const string JN_CATEGORY = "categories";
        public const char CATEGORY_SEPARATOR = '|';

        [SerializeField]
        private bool _isMySeft;

        [Show]
        private StringTagCollection _categories;

        /// <summary>
        /// Chosen once in FilterCharacters and called on every Test with the current operator.
        /// </summary>
        private Func<CharacterUnit, IEnumerable<CharacterUnit>> _filter;

        private Func<IEnumerable<CharacterUnit>, bool> _matchedAffectedContinuationCondition;

        #endregion

        #region public methods

        public void Initialize(JSONNode node)
        {
            JSONNode args = node["arguments"];
            _isMySeft = args[JN_MYSEFT].AsBool;

            // Must come after the read of _isMySeft, since FilterCharacters branches on it once
            // and keeps the chosen lambda.
            FilterCharacters();

            this._categories = new StringTagCollection(ParseCategoryTags(args[JN_CATEGORY].Value));
            // All returns true for an empty selection, so when the fellow party has no units other
            // than the operator, the test passes without checking any tags.
            this._matchedAffectedContinuationCondition = characters =>
                characters.All(x =>
                {
                    var persistentStates = x.Status.PersistentStateCollection.GetEffectList();
                    return persistentStates.Any(
                        state =>
                            state.EffectSet.CategoryTags.HasAny(_categories.GetAll()));
                });
        }

        private void FilterCharacters()
        {
            if (_isMySeft)
            {
                _filter = (operatorCharacter) => { return new List<CharacterUnit>() { operatorCharacter }; };
                return;
            }
            _filter = (operatorCharacter) => { return operatorCharacter.FellowParty.GetAllUnits().Where(x => x != operatorCharacter); };
        }

        IEnumerable<string> ParseCategoryTags(string joinedString)
        {
            // RemoveEmptyEntries drops blank pieces, so "a||b|" yields two tags, a and b.
            return joinedString.Split(new[] {CATEGORY_SEPARATOR}, StringSplitOptions.RemoveEmptyEntries);
        }

        public bool Test(TurnSituation situation)
        {
            CharacterUnit operatorCharacter = situation.CurrentSkillSitutation.Operator;
            IEnumerable<CharacterUnit> filteredCharacters = _filter(operatorCharacter);
            bool matched = _matchedAffectedContinuationCondition(filteredCharacters);

            return matched;
        }


        #endregion
    

        public string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
