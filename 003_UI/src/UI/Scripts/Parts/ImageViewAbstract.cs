/*
 * Provides the base for image parts. Bind hides the Image when the view model says it is not
 * visible. Otherwise it asks the overridable LoadImage for a sprite stream and shows the Image
 * each time a sprite arrives. Subclasses decide where sprites come from.
 */
using System;
using UI.Scripts.Interfaces.Parts;
using UI.Scripts.PageTransitions;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// 画像の基底クラス
    /// </summary>
    public class ImageViewAbstract : MonoBehaviour
    {
        /// <summary>
        /// This Image must be assigned in the inspector, because Bind reaches its GameObject on
        /// both paths.
        /// </summary>
        [HeaderAttribute("Unityの画像クラス")]
        [SerializeField]
        //画像
        private Image _image = null;

        /// <summary>
        /// 画像のロード
        /// </summary>
        /// <param name="resourceID">Resourceのパス</param>
        /// <returns>進行情報</returns>
        protected virtual IObservable<Sprite> LoadImage(string resourceID)
        {
            // By default it emits one null sprite, which subclasses replace with a real load.
            return Observable.Return<Sprite>(null);
        }
        
        /// <summary>
        /// 画像のバインド
        /// </summary>
        /// <param name="viewModel">イメージのビューモデル</param>
        public void Bind(IImageViewModel viewModel)
        {
            // When the model is invisible, the Image is hidden and no load is started.
            if (!viewModel.IsVisible)
            {
                _image.gameObject.SetActive(false);
                return;
            }

            // The subscription lives as long as this component, so a later Bind adds a second
            // subscription and does not replace this one.
            LoadImage(viewModel.ResourceID)
                .Subscribe(sprite =>
                {
                    _image.sprite = sprite;
                    _image.gameObject.SetActive(true);
                })
                .AddTo(this);
        }
    }
}
