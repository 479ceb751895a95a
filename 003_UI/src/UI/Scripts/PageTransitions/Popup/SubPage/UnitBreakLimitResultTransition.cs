/*
 * Shows the character break-limit result popup. Bind stores the state store and the result,
 * LoadAsync has nothing to fetch, and BindLoadedModels wraps both in a view model for the
 * CharacterBreakLimitResultView on the page instance.
 */
using System.Collections;
using System.Collections.Generic;
using UI.Scripts.PageViewModels.Character.BreakLimit;
using UI.Scripts.SubPage.View;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.BreakLimit;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageTransitions.Popup.SubPage
{
    public class UnitBreakLimitResultTransition : CommonSubPageTransition
    {
        private CharacterBreakLimitStateStore _stateStore;
        private BreakLimitCharacterResult _result;

        public override IEnumerator LoadAsync()
        {
            yield break;
        }

        public override void BindLoadedModels()
        {
            var view = this._pageInstance.gameObject.GetComponent<CharacterBreakLimitResultView>();
            var viewModel = new CharacterBreakLimitResultViewModel(this._stateStore, this._result);
            view.Bind(viewModel);
        }

        /// <summary>
        /// Must be called before BindLoadedModels, otherwise the view model is built from null
        /// fields.
        /// </summary>
        public void Bind(CharacterBreakLimitStateStore stateStore, BreakLimitCharacterResult result)
        {
            this._stateStore = stateStore;
            this._result = result;
        }
    }
}
