/*
 * Shows the outcome of a character enhancement. Bind must be called with the state store and the
 * server response before BindLoadedModels, which hands both to the result view model. LoadAsync
 * does no work.
 */
using System.Collections;
using Program.Scripts.Domains.Character.Enhance;
using UI.Scripts.SubPage.Enhance;
using UI.Scripts.PageViewModels.Character.Enhance;
using UnityEngine;
namespace UI.Scripts.PageTransitions.Unit
{
    public class CharacterEnhanceResultTransition
        : CommonSubPageTransition
    {
        CharacterEnhanceStateStore _stateStore;
        EnhanceResponse _responce;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var pageView = _pageInstance.gameObject.GetComponent<CharacterEnhanceResultView>();
            var viewModel = new CharacterEnhanceResultViewModel(_stateStore,_responce, pageView);
            pageView.Bind(viewModel);
        }

        /// <summary>
        /// Only stores the references. Without this call, BindLoadedModels passes nulls to the view
        /// model.
        /// </summary>
        public void Bind(CharacterEnhanceStateStore stateStore, EnhanceResponse response)
        {
            _stateStore = stateStore;
            _responce = response;
        }
    }
}
