/*
 * Tutorial my page: LoadAsync fetches the my page BGM, and BindLoadedModels stores it on the
 * shared view model before the base binding, shows the user name label and binds
 * TutorialMypageView to the same model.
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
    ///  "MyPage"Page
    /// </summary>
    public class TutorialPageMyPageTransition : TutorialPageTransition
    {
        /// <summary>
        /// チュートリアルのマイページの背景
        /// </summary>
        Sprite _sprite;

        BgmData _bgm;

        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            return BgmSoundLoader.LoadMyPage()
                .Do(bgm => _bgm = bgm)
                .Last()
                .Do(_ => _loading.Value = false)
                .ToYieldInstruction();
        }

        public override void BindLoadedModels()
        {
            // Set before base.BindLoadedModels, so the model already carries the BGM when
            // TutorialView is bound to it.
            _viewModel.Bgm = _bgm;

            base.BindLoadedModels();

            var pageView = _pageInstance.GetComponent<TutorialView>();
            pageView.UserNameLabel.gameObject.active = true;

            var gachaView = _pageInstance.GetComponent<TutorialMypageView>();
            gachaView.Bind(_viewModel);
        }
    }
}
