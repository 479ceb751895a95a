/*
 * Shows the grade-lock confirmation step for break-limit and binds it to the shared organization
 * confirmation view. The state store comes from the calling page through Bind, which must run
 * before BindLoadedModels. LoadAsync performs no loading.
 */
using System.Collections;
using Program.Scripts.Domains.Character.BreakLimit;
using UI.Scripts.Common;
using UI.Scripts.Page.Character;
using UI.Scripts.PageViewModels.Character.BreakLimit;
using UI.Scripts.SubPage.View;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Unit
{
    public class GradeLockConfirmationCharacterBreakLimitTransition :
        CommonSubPageTransition
    {
        CharacterBreakLimitStateStore _stateStore;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var pageView = PageInstance.GetComponent<CharacterGradeLockConfirmationOrganizationView>();
            var viewModel = new GradeLockConfirmationUnitBreakLimitViewModel(_stateStore);
            
            pageView.Bind(viewModel);
        }

        /// <summary>
        /// Stores the caller's state store as it is. BindLoadedModels reads it when creating the
        /// confirmation view model.
        /// </summary>
        public void Bind(CharacterBreakLimitStateStore stateStore)
        {
            _stateStore = stateStore;
        }
    }
}
