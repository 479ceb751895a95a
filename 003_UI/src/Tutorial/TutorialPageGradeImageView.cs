/*
 * On Awake, loads grade icon 5 without its background and, once it arrives, sets it on the image
 * and enables the image; the subscription is disposed together with this object.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class TutorialPageGradeImageView : MonoBehaviour
    {
        [SerializeField, Header("アイコン画像")] 
        private Image _image;
        
        private void Awake()
        {
            // グレードの画像をロードする
            CommonGradeImageLoader.LoadGradeIconWithoutBG(5)
                .Subscribe(sprite =>
                {
                    _image.sprite = sprite;
                    _image.enabled = true;
                })
                .AddTo(this);
        }
    }
}
