/*
 * Always loads the same other-icon sprite and ignores the path that ImageViewAbstract passes in.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class ClearIconView : ImageViewAbstract
    {
        protected override IObservable<Sprite> LoadImage(string path)
        {
            return CommonIconLoader.LoadOtherIconImage("Othe0011");
        }
    }
}
