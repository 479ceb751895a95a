/*
 * On Awake, loads the gacha image "Gch0001" into the serialized Image and enables the Image only
 * once the sprite arrives.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class TutorialGachaImageView : MonoBehaviour
    {
        [HeaderAttribute("アイコン画像")]
        [SerializeField] private Image _image;

        private void Awake()
        {
            GachaImageLoader.LoadImage("Gch0001")
                .Subscribe(sprite =>
                {
                    _image.sprite = sprite;
                    _image.enabled = true;
                })
                .AddTo(this);
        }
    }
}
