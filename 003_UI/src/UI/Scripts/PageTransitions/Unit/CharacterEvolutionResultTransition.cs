/*
 * Shows the result of a character evolution from a state store handed over earlier. Bind must be
 * called before BindLoadedModels. LoadAsync has nothing to load.
 */
using System.Collections;
using Program.Scripts.Domains.Character.Evolution;
using UI.Scripts.PageViewModels.Character.Evolution;
using UI.Scripts.SubPage.View;

namespace UI.Scripts.PageTransitions.Unit
{
    public class CharacterEvolutionResultTransition : CommonSubPageTransition
    {
        CharacterEvolutionStateStore _stateStore;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var pageView = _pageInstance.gameObject.GetComponent<CharacterEvolutionResultView>();
            var viewModel = new CharacterEvolutionResultViewModel(_stateStore);
            pageView.Bind(viewModel);
        }

        /// <summary>
        /// Only keeps the reference. Without this call, the result view model is created with a
        /// null state store.
        /// </summary>
        public void Bind(CharacterEvolutionStateStore stateStore)
        {
            _stateStore = stateStore;
        }
    }
}
