/*
 * Opens the character grade lock confirmation popup with a view model supplied by the caller.
 * SetViewModel must run before BindLoadedModels. That method gets the view through
 * GetPopupInstance and binds the stored view model. Nothing is loaded.
 */
using System.Collections;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.SubPage.View;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class SubPageCharacterGradeLockConfirmationOrganizationTransition : CommonSubPageTransition
    {
        private ICharacterGradeLockConfirmationOrganizationViewModel _viewModel;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = GetPopupInstance<CharacterGradeLockConfirmationOrganizationView>();
            view.Bind(_viewModel);
        }
        
        public void SetViewModel(ICharacterGradeLockConfirmationOrganizationViewModel viewModel)
        {
            _viewModel = viewModel;
        }
    }
}
