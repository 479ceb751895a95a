/*
 * Plays the configured common sound whenever _clickNode is clicked. Start picks the click source
 * on _clickNode: an ObservablePointerClickTrigger first, then an ObservableEventTrigger, else it
 * logs an error; the subscription is disposed with this object. RequireComponent puts a trigger on
 * this object only, not on _clickNode.
 */
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace UI.Scripts.Common
{
    /// <summary>
    /// クリック時にサウンドを再生する
    /// </summary>
    [RequireComponent(typeof(ObservablePointerClickTrigger))]
    public class AddSound : MonoBehaviour
    {
        [SerializeField] private GameObject _clickNode;
        [SerializeField] private CommonSoundType _soundType;

        private void Start()
        {
            // This object needs a parent; its name is read up front only to label the error
            // messages.
            var parentName = transform.parent.gameObject.name;
            if (_clickNode == null)
            {
                Debug.LogError("_clickNodeがnullです。親" + parentName + "ノードを確認してください");
                return;
            }

            // クリックトリガーがあればクリックを監視する
            var pointerClickTrigger = _clickNode.GetComponent<ObservablePointerClickTrigger>();
            // The first trigger found wins, so a node that has both plays the sound once per
            // click.
            if (pointerClickTrigger != null)
            {
                pointerClickTrigger.OnPointerClickAsObservable()
                    .Subscribe(_ => { PlaySound(); })
                    .AddTo(this);
                return;
            }

            // イベントトリガーがあればクリックを監視する
            var eventTrigger = _clickNode.GetComponent<ObservableEventTrigger>();
            if (eventTrigger != null)
            {
                eventTrigger.OnPointerClickAsObservable()
                    .Subscribe(_ => { PlaySound(); })
                    .AddTo(this);
                return;
            }

            Debug.LogError("ObservablePointerClickTriggerがアタッチされていません。設定を見直してください。 " + parentName);
        }

        /// <summary>
        /// サウンドを再生する
        /// </summary>
        private void PlaySound()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(_soundType);
        }
    }
}
