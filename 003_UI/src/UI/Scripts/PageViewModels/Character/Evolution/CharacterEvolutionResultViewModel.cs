/*
 * Supplies the result screen with the evolved character's resource ID, grade and material icon
 * IDs. It reads them from the store's current selection on every access and passes the OK press
 * back to the store.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Evolution;
using UI.Scripts.Interfaces.Character;
using Program.Scripts.Extensions;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageViewModels.Character.Evolution
{
    public class CharacterEvolutionResultViewModel: ICharacterEvolutionResultViewModel
    {
        private readonly CharacterEvolutionStateStore _stateStore;

        public CharacterEvolutionResultViewModel(CharacterEvolutionStateStore stateStore)
        {
             _stateStore = stateStore;
        }

        /// <summary>
        /// These getters dereference CurrentSelectInfomation without a null check, so a selection
        /// must exist while the result screen reads them.
        /// </summary>
        public string CharacterResourceID => _stateStore.CurrentSelectInfomation.ResourceID;

        public int EvolutionResultGrade => _stateStore.CurrentSelectInfomation.Grade;

        public List<string> EvolutionMaterialsResourceIDList => _stateStore.CurrentSelectInfomation.RequireMaterialResourceIds;
        public void OnClickOkButton()
        {
            _stateStore.EndEvolutionResult();
        }
    }
}
