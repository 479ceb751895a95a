/*
 * On Awake, loads the main currency icon sprite, puts it on the image and enables the image when
 * it arrives; the subscription ends when this object is destroyed.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class TutorialPageMainCurrencyIconView : MonoBehaviour
    {
        [SerializeField, Header("アイコン画像")]
        private Image _image;
        
        private void Awake()
        {
            // メイン通貨の画像をロードする
            CommonIconLoader.LoadMainCurrencyIconImage()
                .Subscribe(sprite =>
                {
                    _image.sprite = sprite;
                    _image.enabled = true;
                })
                .AddTo(this);
        }
    }
}
