/*
 * Holds the battle speed-up setting as a reactive property. It is read from PlayerPrefs when
 * constructed and saved back on Dispose.
 */
using System;
using UnityEngine;
using UniRx;

namespace BattleStage.Scripts.Domain.BattleDirector.BattleOption
{
    /// <summary>
    /// バトルのスピードアップオプション情報
    /// </summary>
    public class BattleSpeedUpFlag : IDisposable
    {
        private const string IsSpeedUpKey = "Battle_Speed_Up_Flag";

        /// <summary>
        /// スピードアップフラグ
        /// </summary>
        public ReactiveProperty<bool> IsSpeedUp { get; private set; }

        public BattleSpeedUpFlag()
        {
            IsSpeedUp = new ReactiveProperty<bool>();
            Load();
        }

        public void Dispose()
        {
            Save();
        }

        public void Load()
        {
            // An absent key reads as 0, so speed-up starts off; any non-zero stored value counts
            // as on.
            IsSpeedUp.Value = PlayerPrefs.GetInt(IsSpeedUpKey, 0) == 0 ? false : true;
        }

        public void Save()
        {
            // Stores 1 or 0 and flushes PlayerPrefs to storage at once.
            PlayerPrefs.SetInt(IsSpeedUpKey, IsSpeedUp.Value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
}
