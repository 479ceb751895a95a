/*
 * Shows or hides a notification exclamation mark, loading its icon sprite the first time it has to
 * be shown.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// 通知用ビックリマークView
    /// </summary>
    public class ExclamationView : MonoBehaviour
    {
        [SerializeField, Header("ビックリマークのUnityのイメージコンポーネント")]
        Image _exclamation;

        public void Bind(bool isVisible)
        {
            if (isVisible && _exclamation.sprite == null)
            {
                // Image and object are enabled only after the sprite arrives; the return skips the
                // direct toggle below.
                CommonIconLoader.LoadNoticeIconImage()
                    .Subscribe(sprite =>
                    {
                        _exclamation.sprite = sprite;
                        _exclamation.enabled = true;
                        _exclamation.gameObject.SetActive(true);
                    }, Debug.LogException)
                    .AddTo(this);
                return;
            }

            // Once a sprite exists, visibility switches both the Image component and its
            // GameObject.
            _exclamation.enabled = isVisible;
            _exclamation.gameObject.SetActive(isVisible);
        }
    }
}
