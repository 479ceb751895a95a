/*
 * A chat popup that starts hidden and shows or hides itself around its own open and close
 * animations; clicks on the close button are exposed as a stream for a caller to handle.
 */
using System.Collections;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class ChatMain : Popup
    {
        [SerializeField] private Animator OpenCloseAnimator = null;
        [SerializeField] private Button CloseButton = null;

        /// <summary>
        /// 閉じるボタンが押されたことを通知するObservable
        /// </summary>
        /// <returns></returns>
        public IObservable<Unit> OnClickCloseAsObservable() => CloseButton.OnClickAsObservable();

        /// <summary>
        /// ポップアップが開かれた時のアニメーション
        /// </summary>
        /// <returns></returns>
        public override IEnumerator Open()
        {
            // The object is activated first, since an Animator on an inactive object does not
            // play.
            gameObject.SetActive(true);
            yield return OpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Open");
        }

        /// <summary>
        /// ポップアップが閉じられた時のアニメーション
        /// </summary>
        /// <returns></returns>
        public override IEnumerator Close()
        {
            yield return OpenCloseAnimator.PlayAsync("SubPageIndexAnimation_Close");
            // The object is deactivated only after the close clip has been awaited, so the clip
            // stays visible.
            gameObject.SetActive(false);
        }

        private void Awake() => gameObject.SetActive(false);
    }
}
