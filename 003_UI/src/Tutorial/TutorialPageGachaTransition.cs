/*
 * Tutorial gacha page: LoadAsync fetches page BGM resource 1, and BindLoadedModels stores it on
 * the shared view model before the base binding, then binds TutorialGachaView to the same model.
 */
using System.Collections;
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// "Gacha"Page
    /// </summary>
    public class TutorialPageGachaTransition : TutorialPageTransition
    {
        const int BGM_RESOURCE_ID = 1;

        /// <summary>
        /// チュートリアルのガチャの背景
        /// </summary>
        Sprite _sprite;

        BgmData _bgm;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            // The loading flag clears only when Last emits, which waits for the load stream to
            // complete, and the returned yield instruction ends then.
            return BgmSoundLoader.LoadPage(BGM_RESOURCE_ID)
                .Do(bgm => _bgm = bgm)
                .Last()
                .Do(_ => _loading.Value = false)
                .ToYieldInstruction();
        }

        public override void BindLoadedModels()
        {
            _viewModel.Bgm = _bgm;

            base.BindLoadedModels();

            var pageView = _pageInstance.GetComponent<TutorialView>();

            var gachaView = _pageInstance.GetComponent<TutorialGachaView>();
            gachaView.Bind(_viewModel);
        }
    }
}
