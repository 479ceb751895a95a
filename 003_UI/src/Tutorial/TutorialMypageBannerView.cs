/*
 * On Awake, loads the banner named by the public BannerId field and shows it in the Image,
 * enabling it on arrival, so BannerId has to be set before Awake runs.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class TutorialMypageBannerView : MonoBehaviour
    {
        public string BannerId;

        [HeaderAttribute("バナー画像")]
        [SerializeField] private Image _image;

        private void Awake()
        {
            BannerLoader.Load(BannerId)
                .Subscribe(sprite =>
                {
                    _image.sprite = sprite;
                    _image.enabled = true;
                })
                .AddTo(this);
        }
    }
}
