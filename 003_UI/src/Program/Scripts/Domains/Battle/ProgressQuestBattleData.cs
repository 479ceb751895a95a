/*
 * Holds the running state of a quest battle: it copies the id, transit object and continue count
 * from a QuestBattleData, collects dropped items and gold in lists while the battle goes on, and
 * at the end reads the turn count and statistics from the global TurnSituation.Current and
 * ModelRoot.Instance to build a result. ToResultUpData therefore only gives meaningful numbers
 * once the battle has finished.
 */
#region

using System.Collections.Generic;
using System.Linq;
using BattleStage.Scripts.Domain.BattleUnit;
using BattleStage.Scripts.Domain.InWaveAction;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Domain.Models;
using BattleStage.Scripts.Domain.Models.Core;
using BattleStage.Scripts.Domain.Models.Skill;
using Program.Scripts.Components.Battle;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Domains.Errors;
using UI.Scripts.Interfaces.Battle;
using UI.Scripts.PageTransitions.Battle;
using UI.Scripts.PageViewModels.Battle;
using UnityEngine;

#endregion

namespace Program.Scripts.Domains.Battle
{
    /// <summary>
    /// PJ:クエスト関係の手打ちのDomain
    /// </summary>
    public class ProgressQuestBattleData : IBattleProcessData
    {
        private QuestBattleData _battleData;

        public ProgressQuestBattleData(QuestBattleData data)
        {
            ProgressId = data.ProgressId;

            TransitObject = data.TransitObject;

            // Drop lists start empty, so Sum and ToList on them yield 0 and an empty list before
            // any drop is recorded.
            AcquredDropItems = new List<DropItem>();
            AcquredDropGolds = new List<int>();

            // Starts from the ContinueCount of the initialization data and stays settable
            // afterwards.
            CanContinueCount = data.ContinueCount;

            _battleData = data;

            Retired = false;
        }

        public ProgressID ProgressId { get; }

        public IBattleTransitObject TransitObject { get; private set; }

        public List<DropItem> AcquredDropItems { get; private set; }

        public List<int> AcquredDropGolds { get; private set; }

        /// <summary>
        /// 選出されたパーティメンバーのリーダースロットのキャラクターの立ち絵リソースIDの参照を作る
        /// </summary>
        public string PortlaitCharaResourceID { get; set; }

        /// <summary>
        /// リタイアコマンドでのリタイアかどうか
        /// </summary>
        public bool Retired { get; set; }

        public int CanContinueCount { get; set; }

        public int DeadCount { get; set; }

        public int ClearTurn { get; set; }

        public int LargestDamageOnce { get; set; }
        public BattleStatistics Statistics { get; set; }

        public IWarningDropLostViewModel GetDropLostViewModel()
        {
            // Hands over a copy of the item list and the total gold, which is 0 when nothing
            // dropped, together with the original battle data.
            return new WarningDropLostViewModel(AcquredDropItems.ToList(), AcquredDropGolds.Sum(), _battleData);
        }

        public BattleResultUpData ToResultUpData()
        {
            // These three assignments overwrite the properties as a side effect, so they hold
            // end-of-battle values after this call.
            ClearTurn = TurnSituation.Current.Turn;
            DeadCount = ModelRoot.Instance.PlayerParty.DeadUnits.Count();
            Statistics = ModelRoot.Instance.Statistics;
            return new BattleResultUpData
            {
                DeadCount = Statistics.PlayerDeathCount,
                ClearTurns = ClearTurn,
                OracleAssistCount = Statistics.PlayerOracleAssistCount,
                LargestDamageOnce = ((int) Statistics.EnemyMaxDamageGivenOnce),
                DropItems = AcquredDropItems.ToList(),
                AcquiredDropGolds = AcquredDropGolds.Sum(),
            };
        }
    }
}
