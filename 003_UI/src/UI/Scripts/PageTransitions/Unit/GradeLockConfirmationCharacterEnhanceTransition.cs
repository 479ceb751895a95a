/*
 * Shows the grade-lock confirmation step for enhancement, using the same confirmation view as the
 * break-limit and sale variants. Bind supplies the enhance state store, and it must run before
 * BindLoadedModels. LoadAsync finishes at once.
 */
using System.Collections;
using Program.Scripts.Domains.Character.Enhance;
using UI.Scripts.Common;
using UI.Scripts.Page.Character;
using UI.Scripts.PageViewModels.Character.Enhance;
using UI.Scripts.SubPage.View;

namespace UI.Scripts.PageTransitions.Unit
{
    public class GradeLockConfirmationCharacterEnhanceTransition : CommonSubPageTransition
    {
        CharacterEnhanceStateStore _stateStore;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var viewModel = new GradeLockConfirmationUnitEnhanceViewModel(_stateStore);
            var pageView = PageInstance.GetComponent<CharacterGradeLockConfirmationOrganizationView>();
            pageView.Bind(viewModel);
        }

        /// <summary>
        /// Only stores the reference. A missing call leaves the view model with a null state store.
        /// </summary>
        public void Bind(CharacterEnhanceStateStore stateStore)
        {
            _stateStore = stateStore;
        }
    }
}
