/*
 * Counts down to a view model's end time and shows the remainder as two-digit minutes and seconds.
 * Bind replaces any earlier countdown and hides the object when the view model is not visible.
 * Otherwise it draws the remaining seconds at once, then once per second, and subscribes to the
 * view model's OnExpired when the count reaches zero. The countdown subscription is kept so a
 * later Bind or OnDestroy can dispose it.
 */
using System;
using UI.Scripts.Interfaces.Parts;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// UIに残り時間タイマーを表示する
    /// </summary>
    public class TimerView : MonoBehaviour
    {
        /// <summary>
        /// 残り時間（秒）を表示するためのUnityのテキストコンポーネント
        /// </summary>
        [SerializeField]
        [Header("残り時間（秒）を表示するためのUnityのテキストコンポーネント")]
        Text _seconds;

        /// <summary>
        /// 残り時間（分）を表示するためのUnityのテキストコンポーネント
        /// </summary>
        [SerializeField]
        [Header("残り時間（分）を表示するためのUnityのテキストコンポーネント")]
        Text _minutes;

        /// <summary>
        /// タイマーカウントのためのオブジェクト
        /// </summary>
        IDisposable _timer;

        /// <summary>
        /// TimerViewとview-modelとを紐付けます
        /// view-modelに設定された期限を監視するように登録されます
        /// </summary>
        /// <param name="viewModel">残り時間タイマーのview-model</param>
        public void Bind(ITimerViewModel viewModel)
        {
            // Disposing first stops a countdown from an earlier Bind from writing to the same
            // texts or firing its expiry.
            if (_timer != null)
            {
                _timer.Dispose();
            }
            // View非表示の设定をした場合、MonoBehaviorの無効にする
            gameObject.SetActive(viewModel.IsVisible);
            if (!viewModel.IsVisible)
            {
                return;
            }
            // Both values are epoch seconds, so the result is whole seconds left and is negative
            // when the end time has already passed.
            long timeRemaining = viewModel.EndsAt.EpochSecond - new Program.Scripts.Utils.UnixTime(DateTime.UtcNow).EpochSecond;
            UpdateTimer(timeRemaining);
            // Each tick subtracts its running count from the value fixed above. First takes the
            // first value at or below zero, which ends the ticking before OnExpired is subscribed.
            // Errors are logged.
            _timer = Observable.Interval(TimeSpan.FromSeconds(1))
                               .Select(timePassed => timeRemaining - timePassed)
                               .Do(UpdateTimer)
                               .Where(remaining => remaining <= 0)
                               .First()
                               .SelectMany(_ => viewModel.OnExpired)
                               .Subscribe(_ => { }, Debug.LogError);
        }

        /// <summary>
        /// 画面上の残り時間表示を更新する
        /// </summary>
        /// <param name="remainingTime">残り時間（秒）</param>
        void UpdateTimer(long remainingTime)
        {
            // Hours are dropped: 3725 seconds is 1 h 2 min 5 s and shows as 02:05.
            if (remainingTime / 3600 >= 1)
            {
                Debug.Log("TimerView: A remaining time larger than an hour was given, but the hours will not be displayed");
            }
            TimeSpan time = TimeSpan.FromSeconds(remainingTime);
            // A negative remaining time gives negative parts, so both are clamped to zero; -5
            // seconds shows as 00:00.
            int minutes = Math.Max(0, time.Minutes);
            int seconds = Math.Max(0, time.Seconds);

            _minutes.text = string.Format("{0:D2}", minutes);
            _seconds.text = string.Format("{0:D2}", seconds);
        }

        void OnDestroy()
        {
            if (_timer != null)
            {
                _timer.Dispose();
            }
        }
    }
}
