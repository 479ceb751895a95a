/*
 * Counts what happens over a battle: oracle-assist uses per side, deaths, damage totals and the
 * largest single damage on the enemy side. It also records when each player unit last died.
 * Callers feed it through the Notify methods, and LastDeadUnit reads the death map back to find a
 * recently dead player unit in BattleController's player party. Vexe Show attributes expose the
 * private counters for inspection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vexe.Runtime.Extensions;
using Vexe.Runtime.Types;
using BattleStage.Scripts.Controller;

namespace BattleStage.Scripts.Domain.Models
{
    public class BattleStatistics
    {
        [Vexe.Runtime.Types.Show]
        int _playerOACount;

        [Vexe.Runtime.Types.Show]
        int _rivalOACount;

        public int PlayerOracleAssistCount { get { return _playerOACount; }}
        public int RivalOracleAssistCount { get { return _rivalOACount; }}

        [Vexe.Runtime.Types.Show]
        private int _playerDeathCount;
        public int PlayerDeathCount { get { return _playerDeathCount; } }


        [Vexe.Runtime.Types.Show]
        private int _enemyDeathCount;
        public int EnemyDeathCount { get { return _enemyDeathCount; } }

        [Vexe.Runtime.Types.Show]
        private float _playerAcummulatedDamage;
        public float PlayerAcummulatedDamage { get { return _playerAcummulatedDamage; } }

        [Vexe.Runtime.Types.Show]
        private float _enemyAcummulatedDamage;
        public float EnemyAcummulatedDamage { get { return _enemyAcummulatedDamage; } }

        [Vexe.Runtime.Types.Show]
        private float _enemyMaxDamageGivenOnce;
        public float EnemyMaxDamageGivenOnce { get { return _enemyMaxDamageGivenOnce; } }

        /// <summary>
        /// Converts the UnitID keys to their int Value for display. A new dictionary is built on
        /// every read.
        /// </summary>
        [Vexe.Runtime.Types.Show]
        [Vexe.Runtime.Types.Comment("ユニットごとのメインターンアクション行動回数")]
        private Dictionary<int, int> _unitActTurnsVFW => _unitActTurns.ToDictionary(x => x.Key.Value, x => x.Value);

        [Vexe.Runtime.Types.Hide]
        Dictionary<UnitID, int> _unitActTurns = new Dictionary<UnitID, int>();

        readonly Dictionary<UnitID, int> _lastDeadAtMap = new Dictionary<UnitID, int>();

        [Vexe.Runtime.Types.Show]
        public Dictionary<UnitID, int> LastDeadAtMap{ get { return _lastDeadAtMap; } }

        /// <summary>
        /// Calling Max on the values needs at least one recorded player death. Every unit tied at
        /// the latest death time is passed to RandomElement, and each key is looked up in the
        /// player party.
        /// </summary>
        public CharacterUnit LastDeadUnit
        {
            get
            {
                var lastDeathTime = _lastDeadAtMap.Values.Max();
                var unit = _lastDeadAtMap
                    .Where(x => x.Value == lastDeathTime)
                    .Select(dic => BattleController.Instance.Model.PlayerParty[dic.Key])
                    .RandomElement();

                return unit;
            }
        }

        [Show]
        public CharacterUnit LastOperator;

        /// <summary>
        /// With no argument the use counts for the player side.
        /// </summary>
        public void NotifyOracleAssistUsage(bool isEnemy = false)
        {
            if (isEnemy) { _rivalOACount++; }
            else { _playerOACount++; }
        }

        /// <summary>
        /// The running total is kept for both sides, but the largest single damage is tracked only
        /// for units whose IsEnemy is true.
        /// </summary>
        public void NotifyDamage(CharacterUnit unit, float damage)
        {
            if (unit.IsEnemy)
            {
                _enemyAcummulatedDamage += damage;
                if (_enemyMaxDamageGivenOnce < damage)
                {
                    _enemyMaxDamageGivenOnce = damage;
                }
            }
            else
            {
                _playerAcummulatedDamage += damage;
            }
        }

        /// <summary>
        /// Enemy deaths are only counted. Player deaths also record a time in the map that
        /// LastDeadUnit reads.
        /// </summary>
        public void NotifyDead(CharacterUnit unit)
        {
            if (unit.IsEnemy)
            {
                ++_enemyDeathCount;
                return;
            }

            ++_playerDeathCount;
            // Integer division by 5 groups frames into buckets. For example, frames 120 to 124 all
            // give 24, so deaths within one bucket tie.
            var deathTime = Time.renderedFrameCount / 5;

            // A unit that dies again has its earlier time overwritten, so the map keeps only its
            // latest death.
            if (_lastDeadAtMap.Keys.Contains(unit.UnitID))
            {
                _lastDeadAtMap[unit.UnitID] = deathTime;
                return;
            }

            _lastDeadAtMap.Add(unit.UnitID, deathTime);
        }
    }
}
