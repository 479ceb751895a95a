/*
 * Displays an image whose sprite comes from a loader function that the caller supplies, instead of
 * a fixed asset source. The two-argument Bind stores the loader and then runs the base Bind, which
 * calls LoadImage.
 */
using System;
using UI.Scripts.Interfaces.Parts;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Parts
{
    /// <summary>
    /// シンプルな画像のビュー
    /// </summary>
    public class ImageView : ImageViewAbstract
    {
        /// <summary>
        /// Holds the loader until the next Bind. When it is null, a null sprite is produced.
        /// </summary>
        private Func<string,IObservable<Sprite>> _loader;

        /// <summary>
        /// 画像のバインド
        /// </summary>
        /// <param name="viewModel">イメージのビューモデル</param>
        /// <param name="loader">Sprite型のロード</param>
        public void Bind(IImageViewModel viewModel, Func<string,IObservable<Sprite>> loader)
        {
            // The loader must be stored before the base Bind, because the base Bind calls
            // LoadImage straight away.
            _loader = loader;
            Bind(viewModel);
        }

        /// <summary>
        /// 画像のロード
        /// </summary>
        /// <param name="resourceID">Resourceのパス</param>
        /// <returns>進行情報</returns>
        protected override IObservable<Sprite> LoadImage(string resourceID)
        {
            if (_loader == null)
            {
                // Without a loader, this emits a single null sprite, so the base class still
                // activates the Image.
                return Observable.Return<Sprite>(null);
            }

            return _loader(resourceID);
        }
    }
}
