/*
 * Opens the settings sub page with a view model supplied by the caller. Nothing is loaded. Bind
 * must store the view model before BindLoadedModels hands it to the view.
 */
using System.Collections;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class SettingTransition : CommonSubPageTransition
    {
        private SettingViewModel _viewModel;
        
        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = _pageInstance.GetComponent<SubPageSettingView>();
            view.Bind(_viewModel);
        }
        
        public void Bind(SettingViewModel viewModel)
        {
            _viewModel = viewModel;
        }
    }
}
