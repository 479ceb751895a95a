/*
 * Tracks the battle's turn counter and current TurnSituation, and reads both parties from the
 * BattleController singleton's model. BattleStart records the start time, installs the scheduler
 * on ModelRoot and signals the controller's BattleStart stream. NextTurn advances one turn at a
 * time while both parties exist, and Reset returns to turn 0 with no situation.
 */
using UnityEngine;
using BattleStage.Scripts.Controller;
using BattleStage.Scripts.Debug;
using UniRx;

namespace BattleStage.Scripts.Domain.Models.Core
{
    /// <summary>
    /// 戦闘を管理するクラス
    /// </summary>
	public class BattleDirector
	{
        int                _currentTurn;
        TurnSituation      _currentSituation;

        public int CurrentTurn => _currentTurn;

        public TurnSituation CurrentSituation => _currentSituation;

        public PlayerParty PlayerParty => SingletonMonoBehaviour<BattleController>.Instance.Model.PlayerParty;
        public EnemyParty EnemyParty => SingletonMonoBehaviour<BattleController>.Instance.Model.EnemyParty;

        float _battleStartTime;

        public float BattleStartTime => _battleStartTime;

        public void Reset()
        {
            _currentTurn = 0;
            _currentSituation = null;
        }

        public void BattleStart(ActionScheduler scheduler)
        {
            // Unity's Time.time, in seconds since the game started.
            _battleStartTime = UnityEngine.Time.time;
            ModelRoot.Instance.Scheduler = scheduler;

            SingletonMonoBehaviour<BattleController>.Instance.BattleStart.OnNext(Unit.Default);
        }

        public bool NextTurn()
        {
            // Returns false without advancing if either party's Exists is false.
            if (!PlayerParty.Exists || !EnemyParty.Exists)
            {
                return false;
            }

            // After Reset, the first successful call yields turn 1 with a fresh TurnSituation.
            _currentTurn++;
            _currentSituation = new TurnSituation(_currentTurn);

            DebugLogger.TurnStart(_currentTurn);

            return true;
        }
    }
}
