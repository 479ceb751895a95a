/*
 * On Awake, loads the sub currency icon sprite and, once it arrives, assigns it to the image and
 * enables the image; the subscription is disposed together with this object.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class TutorialPageSubCurrencyIconView : MonoBehaviour
    {
        [SerializeField, Header("アイコン画像")]
        private Image _image;
        
        private void Awake()
        {
            // サブ通貨の画像をロードする
            CommonIconLoader.LoadSubCurrencyIconImage()
                .Subscribe(sprite =>
                {
                    _image.sprite = sprite;
                    _image.enabled = true;
                })
                .AddTo(this);
        }
    }
}
