/*
 * Fills an image with the shared NEW icon; the image name passed by the base class is ignored.
 */
using System;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
    public class NewIconView : ImageViewAbstract
    {
        /// <summary>
        /// NEWアイコンを読み込む
        /// </summary>
        protected override UniRx.IObservable<Sprite> LoadImage(string imageName)
        {
            return CommonIconLoader.LoadNewIconImage();
        }
    }
}
