/*
 * Shows an item icon whose sprite comes from the common item thumbnail loader, using the base
 * class's visibility handling.
 */
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// アイテムのアイコン画像
    /// </summary>
    public class ItemIconView : ImageViewAbstract
    {
        /// <summary>
        /// 画像のロード
        /// </summary>
        /// <param name="resourceID">Resourceのパス</param>
        /// <returns>進行情報</returns>
        protected override IObservable<Sprite> LoadImage(string resourceID)
        {
            // The resourceID is passed to the thumbnail loader unchanged.
            return CommonItemThumnailLoader.Load(resourceID);
        }
    }
}
