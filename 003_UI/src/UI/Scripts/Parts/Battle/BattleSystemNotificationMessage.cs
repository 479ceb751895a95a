/*
 * Displays each message from a stream and hides it after _showSeconds. Bind starts the object
 * hidden and subscribes Show, and each Show restarts the hide timer.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts.Battle
{
    /// <summary>
    /// Shows each battle system message for a while, the newest replacing the one shown.
    /// </summary>
    public class BattleSystemNotificationMessage : MonoBehaviour
    {
        [SerializeField] private Text _messageText;
        [SerializeField] private float _showSeconds = 2f;

        private readonly SerialDisposable _hideTimer = new SerialDisposable();

        public void Bind(IObservable<string> onSendMessageAsObservable)
        {
            gameObject.SetActive(false);
            _hideTimer.AddTo(this);
            onSendMessageAsObservable.Subscribe(Show).AddTo(this);
        }

        private void Show(string message)
        {
            _messageText.text = message;
            gameObject.SetActive(true);
            // Assigning the SerialDisposable disposes the previous timer, so an older message's
            // timer cannot hide a newer one. For example, with 2 seconds, messages at 0s and 1.5s
            // stay shown until 3.5s.
            _hideTimer.Disposable = Observable.Timer(TimeSpan.FromSeconds(_showSeconds))
                .Subscribe(_ => gameObject.SetActive(false));
        }
    }
}
