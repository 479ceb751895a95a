/*
 * Shows the unit-frame expansion window. LoadAsync only waits one frame with _loading set, and
 * BindLoadedModels binds the view to a main-currency display model built for the view's GameObject
 * plus a new expansion view model.
 */
using System.Collections;
using Program.Scripts.Domains.Character;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Parts;
using UI.Scripts.SubPage.Common;
using UniRx;
using UnityEngine;
using UI.Scripts.PageViewModels.Common;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    /// <summary>
    /// ユニット獲得画面拡張ウィンドウ
    /// </summary>
    public class UnitFrameExtensionTransition : CommonSubPageTransition
    {


        public override IEnumerator LoadAsync()
        {
            _loading.Value = true;

            // There is nothing to fetch; a single frame is yielded so the loading flag is raised
            // and lowered across one frame.
            yield return null;

            _loading.Value = false;
        }

        /// <summary>
        /// モデルデータをView側に渡す
        /// </summary>
        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<UnitFrameExpansionView>();

            var itemListNodeLargeViewModel = ItemListNodeLargeViewModel.ShowMainCurrency(view.gameObject);

            view.Bind(itemListNodeLargeViewModel,new UnitFrameExpansionViewModel());
        }
    }
}
