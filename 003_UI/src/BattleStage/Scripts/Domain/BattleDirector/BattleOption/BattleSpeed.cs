/*
 * Keeps the pause state as a read-only reactive property for observers, and sets Unity's global
 * time scale.
 */
using UnityEngine;
using UniRx;

namespace BattleStage.Scripts.Domain.BattleDirector.BattleOption
{
    /// <summary>
    /// バトルスピードオプション
    /// </summary>
    public class BattleSpeed
    {
        /// <summary>
        /// 一時停止したかどうか
        /// </summary>
        public IReadOnlyReactiveProperty<bool> IsPause { get { return _isPause; } }
        private readonly ReactiveProperty<bool> _isPause = new ReactiveProperty<bool>();

        /// <summary>
        /// 指定したタイムスケールに変更する
        /// </summary>
        public void SetTimeScale(float timeScale)
        {
            // This changes scaled time for the whole game and is separate from the pause flag. The
            // pause methods below change only IsPause.
            Time.timeScale = timeScale;
        }

        /// <summary>
        /// ポーズを反転させる
        /// </summary>
        public void TogglePause()
        {
            _isPause.Value = !_isPause.Value;
        }

        /// <summary>
        /// ポーズする
        /// </summary>
        public void OnPause()
        {
            _isPause.Value = true;
        }

        /// <summary>
        /// ポーズ解除
        /// </summary>
        public void OnResume()
        {
            _isPause.Value = false;
        }
    }
}
