/*
 * Gathers candidate units relative to the skill owner according to opponent, fellow and self flags
 * read in Initialize. Each enabled choice becomes a delegate. GetSource concatenates their results
 * in the order they were added, so Initialize must run before GetSource.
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
    /// 指定したキャラクターを選出します。
    /// どのパーティが絞り込み対象かをフラグで指定できます。
    /// </summary>
    [DebuggerDisplay("{DebugDescription}")]
    public class TargetSource_Unit : ITargetSource
    {
        #region fields

        [SerializeField] private bool _opponent = true;
        [SerializeField] private bool _fellow = false;
        [SerializeField] private bool _self = false;


        public const string JN_OPPONENT = "opponent";
        public const string JN_FELLOW = "fellow";
        public const string JN_SELF = "self";

        private List<Func<CharacterUnit, IEnumerable<CharacterUnit>>> delegates;

        #endregion

        #region public methods

        public void Initialize(JSONNode node)
        {
            JSONNode args = node["arguments"];
            _opponent = args[JN_OPPONENT].AsBool;
            _fellow = args[JN_FELLOW].AsBool;
            _self = args[JN_SELF].AsBool;

            delegates = new List<Func<CharacterUnit, IEnumerable<CharacterUnit>>>();
            if (_opponent)
            {
                delegates.Add(owner => owner.OpponentParty.GetAllUnits());
            }
            // The fellow and self flags combine. Both true gives the whole fellow party, fellow
            // alone gives that party without the owner, self alone gives just the owner, and
            // neither adds nothing. Example: opponent and self true with fellow false yields all
            // opponents followed by the owner.
            if (_fellow)
            {
                if (_self)
                {
                    delegates.Add(owner => owner.FellowParty.GetAllUnits());
                }
                else
                {
                    delegates.Add(owner => owner.FellowParty.GetAllUnits().Where(x => x != owner));
                }
            }
            else
            {
                if (_self)
                {
                    delegates.Add(owner => new List<CharacterUnit>() { owner });
                }
            }
            
        }

        /// <summary>
        /// SelectMany is deferred, so the party lists are read when the caller enumerates the
        /// result, not when GetSource returns.
        /// </summary>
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
