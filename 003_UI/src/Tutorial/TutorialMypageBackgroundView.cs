/*
 * On Awake, loads the background sprite Mybg0001 and assigns it to the serialized Image when it
 * arrives; the subscription is disposed along with this component.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    public class TutorialMypageBackgroundView : MonoBehaviour
    {
        private const string BG_ID = "Mybg0001";

        [HeaderAttribute("背景")]
        [SerializeField] private Image _background;

        private void Awake()
        {
            MyPageBackgroundLoader.LoadImage(BG_ID)
                .Subscribe(sprite =>
                {
                    _background.sprite = sprite;
                })
                .AddTo(this);
        }
    }
}
