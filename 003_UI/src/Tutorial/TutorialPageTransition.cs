/*
 * Base for tutorial pages: after the page is instantiated, it can add a sub page prefab under a
 * fixed node, and BindLoadedModels binds the page's TutorialView to the view model given to Bind.
 * Bind must come before BindLoadedModels, which passes on the stored model. LoadAsync waits one
 * frame and loads nothing, leaving loading to subclasses.
 */
using System.Collections;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Pageの基底クラス
    /// </summary>
    public class TutorialPageTransition : PageTransition, ITutorialPageTransition
    {
        [SerializeField]
        GameObject _subPagePrefab;
        GameObject _subPageInstance;

        protected TutorialViewModel _viewModel;

        const string SUB_PAGE_PARENT_PATH = "Canvas/ContentsGroupNode/TutorialFlowPartsNode";

        /// <summary>
        /// SubPageを展開する
        /// </summary>
        public override void InstantiatePage(Transform parent)
        {
            base.InstantiatePage(parent);

            // Without a prefab, the page gets no sub page.
            if (_subPagePrefab == null)
            {
                return;
            }

            // The page must contain this path, since Find returns null otherwise.
            var subPageParent = _pageInstance.transform.Find(SUB_PAGE_PARENT_PATH);
            _subPageInstance = GameObject.Instantiate(_subPagePrefab, subPageParent.transform);
        }

        public void Bind(TutorialViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override IEnumerator LoadAsync()
        { yield return null; }

        public override void BindLoadedModels()
        {
            var pageView = _pageInstance.GetComponent<TutorialView>();
            pageView.Bind(_viewModel);
        }
    }
}
