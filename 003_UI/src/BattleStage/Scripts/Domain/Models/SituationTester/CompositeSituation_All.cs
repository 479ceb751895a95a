/*
 * Passes a situation test only when every contained tester passes. It is built in code from an
 * array of testers rather than from configuration.
 */
using System;
using System.Linq;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.JsonParser;
using SimpleJSON;
using UnityEngine;

namespace BattleStage.Scripts.Domain.Models.SituationTester
{
    /// <summary>
    /// 登録された SituationTesters を意思するテストをします
    /// </summary>
    public class CompositeSituation_All : ISituationTester
    {
        [SerializeField]
        private ISituationTester[] _contentTesters;


        private CompositeSituation_All()
        {
            _contentTesters = new ISituationTester[0];
        }

        public CompositeSituation_All(ISituationTester[] testers)
        {
            _contentTesters = testers;
        }

        public void Initialize(JSONNode node)
        {
            // 設定ファイルからは生成しないので、コード上から引数あり Constructor
            // を用いて直に生成してください
            throw new NotImplementedException("現在は、コード上からのみ生成する前提");
        }

        public bool Test(TurnSituation situation)
        {
            // All stops at the first failing tester and returns true for an empty array, so the
            // parameterless instance passes every situation.
            return _contentTesters.All(x => x.Test(situation));
        }

        public string DebugDescription
        {
            get { return ToString(); }
        }
    }
}
