/*
 * LoadAsync returns an IEnumerator for coroutine-style loading, BindLoadedModels binds the loaded
 * models, and Bind attaches a TutorialViewModel.
 */
using System.Collections;
using UniRx;

namespace Tutorial
{
    /// <summary>
    /// チュートリアルのページトランジションを制御するインターフェース
    /// </summary>
    public interface ITutorialPageTransition
    {
        IEnumerator LoadAsync();
        void BindLoadedModels();
        void Bind(TutorialViewModel viewModel);
    }
}
