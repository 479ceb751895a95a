/*
 * Holds the data for the enhancement result screen: the state store supplies the character as it
 * was before, and the server response supplies it after. The constructor builds a single conductor
 * for the screen's result sequence. Confirming the result hands control back to the state store.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Character.Enhance;
using UI.Scripts.Interfaces.Character.Enhance;
using UI.Scripts.SubPage.Enhance;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Character.Enhance
{
    public class CharacterEnhanceResultViewModel : ICharacterEnhanceResultViewModel
    {
        private readonly Program.Scripts.Domains.Character.Enhance.CharacterEnhanceStateStore _stateStore;
        private readonly EnhanceResponse _responce;

        public CharacterEnhanceResultViewModel(Program.Scripts.Domains.Character.Enhance.CharacterEnhanceStateStore stateStore,
            EnhanceResponse response, CharacterEnhanceResultView view)
        {
            _stateStore = stateStore;
            _responce = response;

            var before = stateStore.BaseSelectCharacter.Value;
            var after = response.CharacterDetail.Character;
            // Picks the experience table whose grade equals the enhanced character's grade. First
            // throws InvalidOperationException if no table matches.
            var table = stateStore.CharacterExperianceTables.First(x => x.Grade == after.Spec.Grade.Value);
            EnhanceResultConductor = new CharacterEnhanceResultConductor(before, after, table, view);
        }

        public string CharacterResourceID => _responce.CharacterDetail.Character.ResourceID.Value;
        /// <summary>
        /// Lists the resource IDs of the characters selected in the state store, in that
        /// collection's order.
        /// </summary>
        public List<string> UnitEnchancesResourceIDList => _stateStore.SelelectCharacterCollection.Select(x =>x.ResourceID.Value).ToList();
        public EnhanceResultState Result => _responce.Result;

        public void OnSkipButton()
        {

        }

        public void OnOkButton()
        {
            // Ending the result is left to the state store.
            this._stateStore.EndEnhanceResult();
        }

        /// <summary>
        /// A new instance is built on each read, and it reads BaseSelectCharacter at that moment
        /// rather than when the constructor ran.
        /// </summary>
        public ICharacterEnhanceResultParametersViewModel ResultParametersViewModel =>
            new CharacterEnhanceResultParametersViewModel(_stateStore.BaseSelectCharacter.Value, _responce.CharacterDetail.Character);

        public CharacterEnhanceResultConductor EnhanceResultConductor { get; }
    }
}
