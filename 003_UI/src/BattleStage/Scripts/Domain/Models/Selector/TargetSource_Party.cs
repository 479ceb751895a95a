/*
 * Gathers candidate units from the skill owner's opponent party, fellow party, or both, as chosen
 * by two flags. Initialize reads the flags and builds one delegate per enabled party. GetSource
 * runs the delegates in that order and concatenates their results, so Initialize must run before
 * GetSource.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models.Selector
{
    /// <summary>
    /// 指定したパーティからキャラクターを選出します。
    /// 絞り込み前のキャラ一覧を取得したい場合に使用
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetSource_Party : ITargetSource
    {
        #region fields

        [SerializeField] private bool _opponent = true;
        [SerializeField] private bool _fellow;

        /// <summary>
        /// Filled only by Initialize, with the opponent delegate first, so opponents come before
        /// fellows in the output. With both flags false the list stays empty and GetSource yields
        /// nothing.
        /// </summary>
        private List<Func<CharacterUnit, IEnumerable<CharacterUnit>>> delegates;

        public const string JN_OPPONENT = "opponent";
        public const string JN_FELLOW = "fellow";

        #endregion

        #region public methods

        public void Initialize(JSONNode node)
        {
            JSONNode args = node["arguments"];
            _opponent = args[JN_OPPONENT].AsBool;
            _fellow = args[JN_FELLOW].AsBool;

            delegates = new List<Func<CharacterUnit, IEnumerable<CharacterUnit>>>();

            if (_opponent)
            {
                delegates.Add(owner => owner.OpponentParty.GetAllUnits());
            }
            if (_fellow)
            {
                delegates.Add(owner => owner.FellowParty.GetAllUnits());
            }
        }

        public IEnumerable<CharacterUnit> GetSource(CharacterUnit skillOwner)
        {
            return delegates.SelectMany(x => x.Invoke(skillOwner));
        }

        #endregion
    

        public string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
