/*
 * Opens the word library. LoadAsync only starts the loading state. BindLoadedModels binds the view
 * to the word list WordComponent already holds, then requests a fresh list and ends loading when
 * that request completes or fails.
 */
using System;
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.PageViewModels.Word;
using Program.Scripts.Components.Word;
using UI.Scripts.SubPage.Library;
using UniRx;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    /// <summary>
    /// 言葉図鑑画面のトランジションクラス
    /// </summary>
    public class WordLibraryTransition : CommonSubPageTransition
    {

        public override IEnumerator LoadAsync()
        {
            // Loading is not ended here; EndLoading runs from the refresh callbacks in
            // BindLoadedModels.
            BeginLoading();
            yield break;
        }

        /// <summary>
        /// Viewにロードしたモデルをバインドする
        /// </summary>
        public override void BindLoadedModels()
        {
            WordComponent wordComponent = WordComponent.GetInstance();
            var viewmodel = new WordLibraryViewModel(wordComponent.GetList());
            var view = _pageInstance.gameObject.GetComponent<WordLibraryView>();
            view.Bind(viewmodel);
            
            // サーバから最新データを取得。完了時にローディングを終了する
            wordComponent.RefresList().Subscribe(_ => { EndLoading(); }, ex => { UnityEngine.Debug.LogException(ex); EndLoading(); });
        }
    }
}
