/*
 * Holds the auto-battle on/off setting as a reactive property. It is loaded from PlayerPrefs on
 * construction and written back on Dispose.
 */
using System;
using UnityEngine;
using UniRx;

namespace BattleStage.Scripts.Domain.BattleDirector.BattleOption
{
    /// <summary>
    /// 自動ON/OFFのオプション情報
    /// </summary>
    public class BattleAuto : IDisposable
    {
        private const string SaveKey = "Enable_Auto_Mode";

        public ReactiveProperty<bool> Property { get; private set; }

        public BattleAuto()
        {

            Property = new ReactiveProperty<bool>();
            Load();
        }

        /// <summary>
        /// データのロード
        /// </summary>
        public void Load()
        {
            // An absent key reads as 0, so auto mode defaults to off; any non-zero stored value
            // counts as on.
            Property.Value = PlayerPrefs.GetInt(SaveKey) != 0 ? true : false;
        }

        /// <summary>
        /// データのセーブ
        /// </summary>
        public void Save()
        {
            // Save stores 1 or 0 and flushes PlayerPrefs right away.
            PlayerPrefs.SetInt(SaveKey, Property.Value ? 1 : 0);
            PlayerPrefs.Save();
        }

        public void Dispose()
        {
            Save();
        }
    }
}
