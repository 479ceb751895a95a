/*
 * When the component starts, fills a set of Image components with icons. Each Image is paired with
 * the integer ID at the same index and is shown once its sprite arrives.
 */
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

namespace UI.Scripts.Common.AssetBundle
{
    public class LoadAssetBundleOfGroupOfOtherIcon : MonoBehaviour
    {
        [SerializeField]
        Image[] _groupOfOtherIcon;

        [SerializeField]
        int[] _groupOfResourceOfOtherIcon;

        void Start()
        {
            InitialLoadOtherIconImage();
        }

        void InitialLoadOtherIconImage()
        {
            _groupOfOtherIcon.Foreach(
                (img, index) =>
                {
                    // Images beyond the end of the ID array are skipped and left as they are. With
                    // three Images and two IDs, the third Image is untouched.
                    if (index <= _groupOfResourceOfOtherIcon.Length - 1)
                    {
                        // Null sprites are filtered out, so an Image is only given a sprite and
                        // activated when a real result arrives. AddTo ties the subscription to
                        // this component, so it is disposed when the component is destroyed.
                        CommonIconLoader.LoadOtherIconImage(_groupOfResourceOfOtherIcon[index])
                            .Where(x => x != null)
                            .Subscribe(sprite =>
                            {
                                img.sprite = sprite;
                                img.gameObject.SetActive(true);
                            })
                            .AddTo(this);
                    }
                });
        }
    }
}
