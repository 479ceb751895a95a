/*
 * On Awake, loads the gold icon sprite and, when it arrives, sets it on the image and enables the
 * image; the subscription is disposed together with this object.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class TutorialPageGoldIconView : MonoBehaviour
    {
        [SerializeField, Header("アイコン画像")]
        private Image _image;

        private void Awake()
        {
            // ゴールドの画像をロードする
            CommonIconLoader.LoadGoldIcon()
                .Subscribe(sprite =>
                {
                    _image.sprite = sprite;
                    _image.enabled = true;
                })
                .AddTo(this);
        }
    }
}
