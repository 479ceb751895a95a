/*
 * Groups the battle options: the speed-up flag, auto mode, speed and pause state, and whether
 * enemy AI runs.
 */
using System;
using UnityEngine;
using UniRx;

namespace BattleStage.Scripts.Domain.BattleDirector.BattleOption
{
    /// <summary>
    /// バトル時のオプション情報
    /// </summary>
    public class BattleOption : IDisposable
    {
        /// <summary>
        /// バトルのスピードオプション情報
        /// </summary>
        public BattleSpeedUpFlag SpeedUpFlag { get; private set; }

        /// <summary>
        /// バトルの自動ON/OFFオプション情報
        /// </summary>
        public BattleAuto EnableAuto { get; private set; }

        /// <summary>
        /// バトルのスピード・一時停止情報
        /// </summary>
        public BattleSpeed Speed { get; private set; }

        /// <summary>
        /// 敵AI実行フラグ
        /// </summary>
        public bool EnableEnemyAuto;

        public BattleOption()
        {
            SpeedUpFlag = new BattleSpeedUpFlag();
            Speed = new BattleSpeed();
            EnableAuto = new BattleAuto();
            // Enemy AI starts on and is not persisted, unlike the speed-up and auto flags.
            EnableEnemyAuto = true;
        }

        public void Dispose()
        {
            // Disposing saves the speed-up and auto settings. Speed has nothing to dispose, and
            // any time scale it set is left in place.
            SpeedUpFlag.Dispose();
            EnableAuto.Dispose();
        }
    }
}
